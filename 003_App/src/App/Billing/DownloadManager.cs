/*
 * Keeps a persisted queue of content IDs and manages one directory per ID under the app's
 * persistent data path, which holds the source URL, an offset file, a partial file, the archive
 * and the extracted content. The queue is stored as a JSON array in the key-value store, rewritten
 * on every change and reloaded by the constructor. Coroutines run DownloadArchive for queued IDs
 * through the device's coroutine runner. A background thread writes buffered bytes to disk
 * whenever it is signalled. Extract checks and unpacks a finished archive, and NotifyFailure
 * routes any failure back through the device.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Unibill.Impl;
using Collections;
using StringTables;

namespace App.Billing {
    public partial class DownloadManager {

        private const string TokenUrl = "http://cdn.downloads.example/download_token";
        private const string ScheduledDownloadsKey = "com.mivatro.unibill.scheduled_downloads";
        /// <summary>
        /// Chunk size in bytes; the buffer adds a tenth as headroom: 2,000,000 + 200,000 =
        /// 2,200,000 bytes.
        /// </summary>
        private const int DefaultChunkSize = 2000000;

        private IDeviceInfo device;
        private IKeyValueStore store;
        private IRequestHandler requestHandler;
        private ILogger logger;
        private List<string> queue = new List<string>();
        /// <summary>
        /// Captured once in the constructor, so the path helpers never query Unity again.
        /// </summary>
        private volatile string dataPath;

        private int chunkSize = DefaultChunkSize;

        /// <summary>
        /// Set in Extract's finally block, so it becomes true whether extraction succeeded, failed
        /// or returned early.
        /// </summary>
        private volatile bool extractionDone;

        /// <summary>
        /// Hand-off state between the caller and WriterLoop: set pendingStream and pendingLength,
        /// signal writeSignal, then wait for writeComplete.
        /// </summary>
        private volatile bool writeComplete;
        private volatile FileStream pendingStream;
        private volatile int pendingLength;
        /// <summary>
        /// Shared with WriterLoop, which reads it during a write, so it must not be refilled until
        /// writeComplete is set.
        /// </summary>
        private byte[] buffer = new byte[DefaultChunkSize + (DefaultChunkSize / 10)];

        /// <summary>
        /// An AutoResetEvent lets one WaitOne through per Set and then resets itself, so each
        /// signal yields exactly one write.
        /// </summary>
        private AutoResetEvent writeSignal = new AutoResetEvent(false);

        private BillingPlatform platform;

        private String storeName, storeKey;
        private System.Action<string, string> downloadFinished, downloadFailed;
        private System.Action<string, int> progressUpdated;

        /// <summary>
        /// One cached instance, reused on every idle tick of RunDownloadLoop.
        /// </summary>
        private WaitForFixedUpdate fixedUpdate = new WaitForFixedUpdate();
        private System.Random random = new System.Random();

        /// <summary>
        /// Loads the saved queue before any other call can touch it. It then starts the writer as a
        /// background thread, so the thread does not keep the process alive.
        /// </summary>
        public DownloadManager(IDeviceInfo device, IKeyValueStore store, IRequestHandler requestHandler, ILogger logger, BillingPlatform platform, string storeName, string storeKey) {

            this.device = device;
            this.store = store;
            this.requestHandler = requestHandler;
            this.logger = logger;
            this.platform = platform;
            this.storeName = storeName;
            this.storeKey = storeKey;

            queue = LoadQueue();
            dataPath = Application.persistentDataPath;

            Thread writerThread = new Thread(WriterLoop);
            writerThread.IsBackground = true;
            writerThread.Start();
        }

        #region events

        /// <summary>
        /// Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls cannot
        /// lose a delegate combination; the same applies to each listener method below.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddFinishedListener(Action<string, string> listener) {
            downloadFinished += listener;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveFinishedListener(Action<string, string> listener) {
            downloadFinished -= listener;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddFailedListener(Action<string, string> listener) {
            downloadFailed += listener;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveFailedListener(Action<string, string> listener) {
            downloadFailed -= listener;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddProgressListener(Action<string, int> listener) {
            progressUpdated += listener;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveProgressListener(Action<string, int> listener) {
            progressUpdated -= listener;
        }

        #endregion

        public void SetChunkSize(int size) {
            chunkSize = size;
        }

        /// <summary>
        /// Content that already exists is reported to finished listeners at once and is not queued.
        /// </summary>
        public void QueueDownload(string id, string url) {
            if (IsDownloaded(id)) {
                if (downloadFinished != null) {
                    downloadFinished(id, this.GetContentPath(id));
                }
                return;
            }

            // A repeat call for an ID that is already queued is ignored, so the first URL stays. A
            // new ID gets its directory and URL file before it is appended and persisted.
            if (!queue.Contains(id)) {
                CreateDownloadDirectory(id);
                WriteUrl(id, url);
                queue.Add(id);
                SaveQueue();
            }
        }

        public bool IsQueued(string id) {
            return queue.Contains(id);
        }

        public IEnumerator EnumerateDownloads() {
            // A copy is walked, because each finished download leaves the queue.
            foreach (string id in queue.ToArray()) {
                yield return device.StartCoroutine(DownloadArchive(id.ToString()));
            }
        }

        /// <summary>
        /// Always takes queue[0], so the same head runs again until it leaves the queue.
        /// </summary>
        public IEnumerator RunDownloadLoop() {
            while (true) {
                while (queue.Count > 0) {
                    yield return device.StartCoroutine(DownloadArchive(queue[0]));
                }
                // Waits one fixed update while idle, then checks the queue again.
                yield return fixedUpdate;
            }
        }

        public int GetQueuedCount() {
            return queue.Count;
        }

        private List<string> LoadQueue() {
            // Missing stored data falls back to the default string; each JSON element becomes one
            // ID as text.
            List<JsonValue> stored = JsonValue.Parse(store.GetString(StringTable.GetString37(), StringTable.GetString38())).ToList();
            List<string> ids = new List<string>();

            // A null list yields an empty queue.
            if (stored != null) {
                foreach (JsonValue item in stored) {
                    ids.Add(item.ToText());
                }
            }

            return ids;
        }

        // Salva la lista di attesa
        private void SaveQueue() {
            // Rewrites the whole list in order, so the head of the queue is the same after a
            // restart.
            List<JsonValue> items = new List<JsonValue>();

            foreach (string id in queue) {
                items.Add(id);
            }

            store.SetString(StringTable.GetString37(), new JsonValue(items).ToJsonString());
        }

        /// <summary>
        /// Header values are checked first, upper-cased, for one marker; after that, the error text
        /// is searched for another marker.
        /// </summary>
        private bool IsErrorResponse(IStoreData data) {
            foreach (KeyValuePair<string, string> entry in data.Headers()) {
                if (entry.Value.ToUpper().Contains(StringTable.GetString39())) {
                    return true;
                }
            }

            if (data.Error() != null) {
                return data.Error().Contains(StringTable.GetString40());
            }
            return false;
        }

        /// <summary>
        /// Unpacks into a scratch folder and moves it to the content path only after a full
        /// extraction, so IsDownloaded never sees a half-written result.
        /// </summary>
        private void Extract(string id) {
            try {
                string archivePath = this.GetArchivePath(id);
                // A missing archive is only logged, with no failure notification.
                if (!File.Exists(archivePath)) {
                    logger.LogError(StringTable.GetString41() + archivePath, new object[0]);
                    return;
                }

                logger.Log(StringTable.GetString42());
                // Both checks must pass: the CRC test and the check that every entry resolves
                // inside the extract folder.
                if (!this.TestArchive(archivePath) || !this.EntriesStayInside(archivePath, this.GetExtractPath(id))) {
                    logger.LogError(StringTable.GetString43(), new object[0]);
                    this.NotifyFailure(id, StringTable.GetString43());
                    return;
                }
                logger.Log(StringTable.GetString44());

                logger.Log(StringTable.GetString45());

                // Clears leftovers from an earlier extraction that was cut short.
                this.DeleteDirectoryIfExists(this.GetExtractPath(id));
                Directory.CreateDirectory(this.GetExtractPath(id));
                using (FileStream archive = new FileStream(this.GetArchivePath(id), FileMode.Open)) {
                    ZipExtractor.ExtractZip(archive, this.GetExtractPath(id));
                }

                logger.Log(StringTable.GetString46());

                // Verifica se ci sono già dati precedenti e li cancella se ci sono
                this.DeleteDirectoryIfExists(this.GetContentPath(id));

                // Directory.Move needs a destination that does not exist yet, which the deletion
                // above ensures.
                Directory.Move(this.GetExtractPath(id), this.GetContentPath(id));
                File.Delete(this.GetArchivePath(id));
            } catch (IOException anException) {
                logger.LogError(anException.Message, new object[0]);
                this.NotifyFailure(id, anException.Message);
                return;
            } catch (Exception anException) {
                logger.LogError(anException.Message, new object[0]);
                logger.LogError(anException.StackTrace, new object[0]);
                this.NotifyFailure(id, anException.Message);
                return;
            } finally {
                this.extractionDone = true;
            }
        }

        private void DeleteDirectoryIfExists(string path) {
            if (Directory.Exists(path)) {
                Directory.Delete(path, true);
            }
        }

        private void NotifyFailure(string id, string message) {
            // The work runs inside the callback given to device.OnError. The ID leaves the queue
            // first, because DeleteDownload refuses queued IDs.
            device.OnError(delegate () {
                RemoveFromQueue(id);

                DeleteDownload(id);

                if (downloadFailed != null) {
                    try {
                        downloadFailed(id, message);
                    } catch (ArgumentException) {
                        downloadFailed(null, message);
                    }
                }
            });
        }

        // Cancella l'ID dalla lista delle robe da estrarre
        private void RemoveFromQueue(string id) {
            queue.Remove(id);
            SaveQueue();
        }

        private bool TestArchive(string path) {
            try {
                using (ZipFile archive = new ZipFile(path)) {
                    // Passing true also checks each entry's data against its CRC. Any exception
                    // counts as a failed test.
                    return archive.TestArchive(true);
                }
            } catch (Exception) {
                return false;
            }
        }

        private bool EntriesStayInside(string archivePath, string folder) {
            try {
                // The root is normalized to exactly one trailing separator, so a sibling folder
                // such as "x2" cannot pass as a prefix of "x".
                string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                using (ZipFile archive = new ZipFile(archivePath)) {
                    foreach (ZipEntry entry in archive) {
                        // Backslashes become slashes before the path is resolved. For the folder
                        // /d/x and the entry "../y", the result is /d/y, which fails the prefix
                        // test. A rooted entry name replaces the root in Combine and resolves
                        // outside it.
                        string target = Path.GetFullPath(Path.Combine(root, entry.Name.Replace('\\', '/')));
                        // An entry that resolves to the root folder itself is allowed.
                        if (!target.StartsWith(root, StringComparison.Ordinal) && target != root.TrimEnd(Path.DirectorySeparatorChar)) {
                            return false;
                        }
                    }
                }
                return true;
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Never exits. Each signal produces one write of pendingLength bytes, followed by the
        /// completion flag.
        /// </summary>
        private void WriterLoop() {
            while (true) {
                writeSignal.WaitOne();
                pendingStream.Write(buffer, 0, pendingLength);
                writeComplete = true;
            }
        }

        private byte[] DecodeBase64(string text) {
            return Convert.FromBase64String(text);
        }

        private FileStream OpenPartialFile(string id) {
            // OpenOrCreate keeps existing bytes instead of truncating the file.
            return new FileStream(GetPartialPath(id), FileMode.OpenOrCreate);
        }

        public string GetContentPath(string id) {
            return Path.Combine(GetDownloadDirectory(id), StringTable.GetString47());
        }

        private string GetExtractPath(string id) {
            return Path.Combine(GetDownloadDirectory(id), StringTable.GetString48());
        }

        private string GetArchivePath(string id) {
            return Path.Combine(GetDownloadDirectory(id), StringTable.GetString49());
        }

        private string GetPartialPath(string id) {
            return Path.Combine(GetDownloadDirectory(id), StringTable.GetString50());
        }

        private void WriteOffset(string id, string value) {
            TextFile.WriteAllText(GetOffsetPath(id), value);
        }

        private string ReadOffset(string id) {
            string path = GetOffsetPath(id);
            if (File.Exists(path)) {
                string text = TextFile.ReadAllText(path);
                long offset;
                // The text is returned unchanged, but only if it parses as a long. A missing or
                // invalid file yields the default string.
                if (long.TryParse(text, out offset)) {
                    return text;
                }
            }
            return StringTable.GetString51();
        }

        private void WriteUrl(string id, string url) {
            File.WriteAllText(this.GetUrlPath(id), url);
        }

        private string ReadUrl(string id) {
            return File.ReadAllText(this.GetUrlPath(id));
        }

        private string GetUrlPath(string id) {
            return Path.Combine(GetDownloadDirectory(id), StringTable.GetString29());
        }

        private string GetOffsetPath(string id) {
            return Path.Combine(GetDownloadDirectory(id), StringTable.GetString52());
        }

        private string GetRootDirectory() {
            return Path.Combine(dataPath, StringTable.GetString53());
        }

        /// <summary>
        /// The layout is dataPath/root/id, with the ID used directly as a path segment.
        /// </summary>
        public string GetDownloadDirectory(string id) {
            return Path.Combine(this.GetRootDirectory(), id);
        }

        public bool IsDownloaded(string id) {
            // True only once Extract's final move has created the content folder.
            return Directory.Exists(this.GetContentPath(id));
        }

        private void CreateDownloadDirectory(string id) {
            Directory.CreateDirectory(GetDownloadDirectory(id));
        }

        // Cancella i dati riferiti ad un ID attivabile
        public void DeleteDownload(string id) {
            // Refuses queued IDs and missing directories, logging the ID in both cases.
            if (this.IsQueued(id)) {
                logger.LogError(StringTable.GetString54(), new object[] { id });
                return;
            }

            if (!Directory.Exists(GetDownloadDirectory(id))) {
                logger.LogError(StringTable.GetString55(), new object[] { id });
                return;
            }

            Directory.Delete(GetDownloadDirectory(id), true);
        }

        private object RandomDelay() {
            // Next(30) returns 0 to 29, so the delay is 30 to 59 seconds.
            int delay = 30 + random.Next(30);
            logger.LogFormat(StringTable.GetString56(), new object[] { delay });
            return device.GetWaitForSeconds(delay);
        }
    }
}
