/*
 * Defines a helper whose methods attach handlers to events of Android widgets, collection-change
 * notifications and commands, and call Load on the file plugin. Each handler reads and writes the
 * properties it touches, so those events, getters and setters are all referenced from code.
 */
using System;
using System.IO;
using Android.Content;
using Android.Util;
using MvvmCross.Platform;
using Android.Graphics;
using ALRINOR.Renvirio.Survey;
using SQLite;
using MvvmCross.Platform.Platform;
using ALRINOR.Renvirio.Geometry;
using System.Windows.Input;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Droid;
using MvvmCross.Plugins.File.Droid;
using Environment = Android.OS.Environment;

namespace ALRINOR.Renvirio.SurveyEngines.Platform.Android
{
    public class LinkingHelper
    {
        public void Include(global::Android.Widget.Button button)
        {
            // Replaces a null Text with an empty string, which uses both the getter and the
            // setter.
            button.Click += (s, e) => { button.Text = button.Text ?? ""; };
        }
        public void Include(global::Android.Widget.RadioButton radioButton)
        {
            // Inverts Checked inside its own change handler, which touches the getter, the setter
            // and the event.
            radioButton.CheckedChange += (sender, args) => { radioButton.Checked = !radioButton.Checked; };
        }
        /// <summary>
        /// The body is empty, so only the View parameter type is referenced.
        /// </summary>
        public void Include(global::Android.Views.View view) { }
        public void Include(global::Android.Widget.CheckBox checkBox)
        {
            checkBox.CheckedChange += (sender, args) => { checkBox.Checked = !checkBox.Checked; };
        }
        public void Include(global::Android.Widget.TextView text)
        {
            text.TextChanged += (sender, args) => { text.Text = text.Text ?? ""; };
            // Unlike the other lines here, this runs at once instead of in a handler.
            text.Hint = text.Hint ?? "";
        }

        public void Include(global::Android.Widget.CompoundButton cb)
        {
            cb.CheckedChange += (sender, args) => { cb.Checked = !cb.Checked; };
        }

        public void Include(global::Android.Widget.SeekBar sb)
        {
            sb.ProgressChanged += (sender, args) => { sb.Progress = sb.Progress + 1; };
        }

        public void Include(global::System.Collections.Specialized.INotifyCollectionChanged changed)
        {
            changed.CollectionChanged +=
                (s, e) =>
                    {
							// The formatted string is discarded; the call only reads the five
							// event properties.
							string.Format("{0}{1}{2}{3}{4}", e.Action, e.NewItems, e.NewStartingIndex, e.OldItems, e.OldStartingIndex);
                    };
        }

        public void Include(ICommand command)
        {
            command.CanExecuteChanged += (s, e) =>
                {
                    // Passes null as the parameter, and calls Execute only when CanExecute returns
                    // true.
                    if (command.CanExecute(null))
                    {
                        command.Execute(null);
                    }
                };
        }

        public void Include(MvvmCross.Plugins.File.Droid.Plugin filePlugin)
        {
            // Runs immediately when this method is called, not in a handler.
            filePlugin.Load();
        }
    }

}
