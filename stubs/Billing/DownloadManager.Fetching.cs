// Stand-in for the half of the billing plug-in's download manager that is not part of the source:
// fetching one queued download. It asks for the address the download was queued with (the
// engine's web request reads it from the content folder), keeps the archive, and hands it to
// Extract, which tests and unpacks it; a finished download leaves the queue and is reported.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace App.Billing {
    public partial class DownloadManager {

        private IEnumerator DownloadArchive(string id) {
            yield return requestHandler.Send(ReadUrl(id), new Dictionary<string, string>());
            IStoreData data = requestHandler.GetLastResponse();
            if (!string.IsNullOrEmpty(data.Error()) || IsErrorResponse(data)) {
                NotifyFailure(id, data.Error());
                yield break;
            }
            File.WriteAllBytes(GetArchivePath(id), data.Payload());
            Extract(id);
            if (IsDownloaded(id)) {
                RemoveFromQueue(id);
                if (downloadFinished != null) {
                    downloadFinished(id, GetContentPath(id));
                }
            }
        }
    }
}
