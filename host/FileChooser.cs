// Plays Android's file picker (the system screen that opens a document) for the app's Plugin.FilePicker:
// it lists the files under the storage folder the Android stand-in reports; a tap picks one, "Cancel" or
// back picks none.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Host
{
    internal sealed class FileChooser
    {
        TaskCompletionSource<string> m_result = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);

        /// <summary>The picker on the screen, or null.</summary>
        public static FileChooser Showing { get; private set; }

        public static void Install()
        {
            Plugin.FilePicker.FilePickerImplementation.Chooser = types =>
            {
                var chooser = new FileChooser();
                Showing = chooser;
                return chooser.m_result.Task;
            };
        }

        public string Root => Environment.GetEnvironmentVariable("ANDROID_STANDIN_STORAGE") ?? "";

        public IEnumerable<string> Files => Directory.Exists(Root)
            ? Directory.GetFiles(Root, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
            : Enumerable.Empty<string>();

        public void Pick(string path)
        {
            Showing = null;
            m_result.TrySetResult(path);
        }
    }
}
