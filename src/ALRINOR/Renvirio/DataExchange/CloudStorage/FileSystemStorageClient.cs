using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ALRINOR.Renvirio.CloudStorage;

namespace ALRINOR.Renvirio.DataExchange.CloudStorage
{
    /// <summary>
    /// The device's own file system as a file transfer client: a download copies the files into
    /// the target directory.
    /// </summary>
    public class FileSystemStorageClient : IFileTransferClient
    {
        public static FileSystemStorageClient Instance { get; } = new FileSystemStorageClient();

        public List<IFolder> GetFolders(string path)
        {
            return Directory.GetDirectories(path).OrderBy(item => item, StringComparer.OrdinalIgnoreCase)
                .Select(item => (IFolder)new Entry(item)).ToList();
        }

        public List<IFile> GetFiles(string path)
        {
            return Directory.GetFiles(path).OrderBy(item => item, StringComparer.OrdinalIgnoreCase)
                .Select(item => (IFile)new Entry(item)).ToList();
        }

        public bool DeleteFolder(string folder)
        {
            Directory.Delete(folder, true);
            return true;
        }

        public bool DeleteFile(string path)
        {
            System.IO.File.Delete(path);
            return true;
        }

        public IFileTransfer Download(string source, string targetDirectory, IFileTransferFilter filter)
        {
            var items = Directory.GetFiles(source)
                .Where(item => filter == null || filter.Accept(Path.GetFileName(item)))
                .Select(item => new KeyValuePair<string, string>(item, Path.Combine(targetDirectory, Path.GetFileName(item))))
                .ToList();
            return items.Count > 0 ? new CopyTransfer(items) : null;
        }

        public IFileTransfer CombineDownloads(IFileTransfer fileTransfer, IFileTransfer download)
        {
            return new CopyTransfer(((CopyTransfer)fileTransfer).Items.Concat(((CopyTransfer)download).Items).ToList());
        }

        /// <summary>A file or folder: its name and full path.</summary>
        private class Entry : IFile, IFolder
        {
            public Entry(string path)
            {
                Path = path;
            }

            public string Name => System.IO.Path.GetFileName(Path);
            public string FullName => Path;
            public string Path { get; }
            bool IFile.Delete() => Instance.DeleteFile(Path);
            bool IFolder.Delete() => Instance.DeleteFolder(Path);
        }

        /// <summary>Copies the files one after the other on a worker thread.</summary>
        private class CopyTransfer : IFileTransfer, IFileTransferEvents
        {
            public CopyTransfer(List<KeyValuePair<string, string>> items)
            {
                Items = items;
            }

            public List<KeyValuePair<string, string>> Items { get; }

            public string DestinationPath { get; private set; }

            public event Action<FileTransferEventArgs> OnTransferStarted;
            public event Action<FileTransferEventArgs> OnTransferProgress;
            public event Action<FileTransferEventArgs> OnTransferPaused;
            public event Action<FileTransferEventArgs> OnTransferStopped;
            public event Action<FileTransferEventArgs> OnTransferDone;

            public void Start()
            {
                OnTransferStarted?.Invoke(new FileTransferEventArgs(this));
                Task.Run(Run);
            }

            public void Resume()
            {
                Task.Run(Run);
            }

            public void Stop()
            {
                m_bStop = true;
            }

            private void Run()
            {
                lock (m_lock)
                {
                    try
                    {
                        for (; m_nNext < Items.Count; m_nNext++)
                        {
                            if (m_bStop)
                            {
                                OnTransferStopped?.Invoke(new FileTransferEventArgs(this));
                                return;
                            }
                            DestinationPath = Items[m_nNext].Value;
                            Directory.CreateDirectory(Path.GetDirectoryName(DestinationPath));
                            System.IO.File.Copy(Items[m_nNext].Key, DestinationPath, true);
                            m_nBytesRead += new FileInfo(DestinationPath).Length;
                            OnTransferProgress?.Invoke(new FileTransferProgressEventArgs(this, m_nBytesRead));
                        }
                    }
                    catch (Exception ex)
                    {
                        OnTransferPaused?.Invoke(new FileTransferErrorEventArgs(this, ex));
                        return;
                    }
                    OnTransferDone?.Invoke(new FileTransferDoneEventArgs(this, Items.ToDictionary(item => item.Key, item => item.Value)));
                }
            }

            private readonly object m_lock = new object();
            private int m_nNext;
            private long m_nBytesRead;
            private volatile bool m_bStop;
        }
    }
}
