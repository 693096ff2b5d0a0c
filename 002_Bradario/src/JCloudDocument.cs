/*
 * Exposes local file and directory operations as static calls that resolve every path against the
 * documents root held in JCloudManager.s_DocumentsPath. Each public LocalXxx method checks the
 * manager, creates a JCloudRequest, starts the matching _LocalXxx coroutine on
 * JCloudManager.s_Master and returns the request. Each coroutine validates its arguments and runs
 * at most a few System.IO calls. It turns any exception into a JCloudRequest.Kind code, then
 * writes _Data, _IsSuccess and _IsFinish on the shared request. Some operations only validate
 * their arguments and report INVALID or ERROR_NOTSUPPORTED. Root and relative path are joined by
 * plain string concatenation, so relative paths must supply their own leading separator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// JCloudのドキュメント関係の機能まとめ
/// </summary>
[AddComponentMenu("")]
public class JCloudDocument : MonoBehaviour
{
    #region Delegate

    /// <summary>
    /// Callback type for the documents-changed hook. It receives the watcher events as one array
    /// and is stored in s_OnDocumentsChanged through the OnDocumentsListChanged property.
    /// </summary>
    public delegate void JCloudDocumentsChanged(JCloudFileWatcher.Event[] events);

    #endregion Delegate

    #region Member

    // Dcoumentの環境変更時に呼ばれるコールバック
    private static JCloudDocumentsChanged s_OnDocumentsChanged;

    #endregion Member

    #region Public members

    /// <summary>
    /// Documentの更新を監視するかどうか
    /// </summary> 
    public static bool s_IsDocumentsUpdatesEnabled = true;

    /// <summary>
    /// Documentの変更監視時のコールバック
    /// </summary>
    public static JCloudDocumentsChanged OnDocumentsListChanged
    {
        // Reading the hook first runs JCloudManager.MasterNullCheck, like every other entry point
        // in this class that touches the manager.
        get
        {
            JCloudManager.MasterNullCheck();
            return s_OnDocumentsChanged;
        }
        // Assigning replaces the whole stored delegate instead of adding to it. Using += on the
        // property keeps handlers already registered, because it reads through get, combines, and
        // writes back through set.
        set
        {
            JCloudManager.MasterNullCheck();
            s_OnDocumentsChanged = value;
        }
    }

    #region Util

    /// <summary>
    /// ドキュメント直下のパスを返す
    /// </summary>
    /// <returns>ドキュメント直下のパス</returns>
    public static string GetDocumentsDirectoryPath()
    {
        // The manager check runs before reading s_DocumentsPath. Every coroutine below prepends
        // this string, unchanged, to its relative path.
        JCloudManager.MasterNullCheck();
        return JCloudManager.s_DocumentsPath;
    }

    /// <summary>
    /// ドキュメント直下のパスを設定する
    /// </summary>
    /// <param name="_path">存在するディレクトリへのパス</param>
    /// <returns>設定できたらTrue</returns>
    public static bool SetDocumentsDirectoryPath(string _path)
    {
        // Validation runs before the manager check. A null, empty or nonexistent directory returns
        // false without touching JCloudManager, and the current root stays as it was.
        if (string.IsNullOrEmpty(_path) || !Directory.Exists(_path))
        {
            return false;
        }
        // Every trailing '/' is removed, so "/data/docs//" becomes "/data/docs". A relative path
        // "/save.dat" then resolves to "/data/docs/save.dat", while "save.dat" would give
        // "/data/docssave.dat". Backslashes are not trimmed.
        _path = _path.TrimEnd(new char[] { '/' });
        JCloudManager.MasterNullCheck();
        // Every request started after this point resolves its paths against the new root.
        JCloudManager.s_DocumentsPath = _path;
        return true;
    }

    public static void SetFileListHasChanged(bool _flag)
    { }

    public static void SetDocumentsUpdatesEnabled(bool _flag)
    {
        JCloudManager.MasterNullCheck();
    }

    public static void SetDocumentsSyncEnabled(bool _flag)
    {
        JCloudManager.MasterNullCheck();
    }

    public static bool IsCloudAvailable()
    {
        return false;
    }

    public static bool RemoveJCloudDataComponent(Component _component)
    {
        return false;
    }

    public static bool HasJCloudDataComponent(Component _component)
    {
        return false;
    }

    #endregion Util

    #region Local

    /// <summary>
    /// File操作：ドキュメント直下からのパスのファイルが存在するかチェック
    /// </summary>
    /// <returns>この操作の管理オブジェクト</returns>
    public static JCloudRequest LocalExists(string _path)
    {
        // Every LocalXxx wrapper follows this order: check the manager, create the request, start
        // the coroutine on s_Master, return the request. None of the coroutines yields a value.
        // Unity runs a started coroutine up to its first yield inside StartCoroutine, so the
        // request already has _IsFinish set when the wrapper returns.
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // The coroutine fills the result fields of the same request object that the caller
        // receives. The caller should read _IsSuccess before trusting _Data.
        JCloudManager.s_Master.StartCoroutine(_LocalExists(_path, req));
        return req;
    }
    public static JCloudRequest LocalGetDirectory(string _path)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // The coroutine only validates _path and then reports INVALID; no directory data is
        // produced.
        JCloudManager.s_Master.StartCoroutine(_LocalGetDirectory(_path, req));
        return req;
    }
    public static JCloudRequest LocalGetStorageInfo(string _path)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // The storage query likewise ends with ERROR_ARGUMENT or INVALID and never sets
        // _IsSuccess.
        JCloudManager.s_Master.StartCoroutine(_LocalGetStorageInfo(_path, req));
        return req;
    }
    public static JCloudRequest LocalAppendFile(string _path, byte[] _data)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // Unlike LocalCreateFile, an empty _data array is rejected here as an argument error
        // before the INVALID answer.
        JCloudManager.s_Master.StartCoroutine(_LocalAppendFile(_path, _data, req));
        return req;
    }
    public static JCloudRequest LocalCreateFileWithType(string _path, byte[] _data, string _type)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // All three arguments must be non-empty to get past ERROR_ARGUMENT; the result is then
        // INVALID.
        JCloudManager.s_Master.StartCoroutine(_LocalCreateFileWithType(_path, _data, _type, req));
        return req;
    }
    public static JCloudRequest LocalCreateFile(string _path, byte[] _data)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // Writes _data to root + _path, creating the file or replacing an existing one. The parent
        // directory must already exist.
        JCloudManager.s_Master.StartCoroutine(_LocalCreateFile(_path, _data, req));
        return req;
    }
    public static JCloudRequest LocalDeleteFile(string _path)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // Fails with ERROR_TARGETNOTFOUND when nothing is at the path, rather than succeeding
        // silently.
        JCloudManager.s_Master.StartCoroutine(_LocalDeleteFile(_path, req));
        return req;
    }
    public static JCloudRequest LocalReadFile(string _path)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // On success _Data holds the file contents as a byte array.
        JCloudManager.s_Master.StartCoroutine(_LocalReadFile(_path, req));
        return req;
    }
    public static JCloudRequest LocalGetFileModifiedTime(string _path)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // On success _Data holds the last write time as a DateTime.
        JCloudManager.s_Master.StartCoroutine(_LocalGetFileModifiedTime(_path, req));
        return req;
    }
    public static JCloudRequest LocalCopyFile(string _from, string _to, bool _overwrite)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // Both paths are relative to the documents root. With _overwrite false, an existing
        // destination ends in ERROR_TARGETEXISTS.
        JCloudManager.s_Master.StartCoroutine(_LocalCopyFile(_from, _to, _overwrite, req));
        return req;
    }
    public static JCloudRequest LocalMoveFile(string _from, string _to, bool _overwrite)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // With _overwrite true, an existing destination file is deleted before the move.
        JCloudManager.s_Master.StartCoroutine(_LocalMoveFile(_from, _to, _overwrite, req));
        return req;
    }
    public static JCloudRequest LocalCreateDirectory(string _path)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // Missing parent directories along the path are created as well.
        JCloudManager.s_Master.StartCoroutine(_LocalCreateDirectory(_path, req));
        return req;
    }
    public static JCloudRequest LocalDirectoryExists(string _path)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // On success _Data holds a bool; a path that names a file yields false.
        JCloudManager.s_Master.StartCoroutine(_LocalDirectoryExists(_path, req));
        return req;
    }
    public static JCloudRequest LocalDeleteDirectory(string _path)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // The deletion is recursive and removes everything under the directory.
        JCloudManager.s_Master.StartCoroutine(_LocalDeleteDirectory(_path, req));
        return req;
    }
    public static JCloudRequest LocalGetChildDirectories(string _path)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // On success _Data is a string array of names relative to _path. An empty _path lists the
        // root itself.
        JCloudManager.s_Master.StartCoroutine(_LocalGetChildDirectories(_path, req));
        return req;
    }
    public static JCloudRequest LocalGetChildFiles(string _path)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // Same result shape as LocalGetChildDirectories, but for files.
        JCloudManager.s_Master.StartCoroutine(_LocalGetChildFiles(_path, req));
        return req;
    }
    public static JCloudRequest LocalGetDirectoryModifiedTime(string _path)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // On success _Data holds the directory's last write time as a DateTime.
        JCloudManager.s_Master.StartCoroutine(_LocalGetDirectoryModifiedTime(_path, req));
        return req;
    }
    public static JCloudRequest LocalCopyDirectory(string _from, string _to, bool _overwrite)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // The source must exist. With _overwrite true, an existing destination is removed
        // recursively before copying.
        JCloudManager.s_Master.StartCoroutine(_LocalCopyDirectory(_from, _to, _overwrite, req));
        return req;
    }
    public static JCloudRequest LocalMoveDirectory(string _from, string _to, bool _overwrite)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // With _overwrite true, only an empty destination directory can be replaced.
        JCloudManager.s_Master.StartCoroutine(_LocalMoveDirectory(_from, _to, _overwrite, req));
        return req;
    }
    public static JCloudRequest LocalSetFileAttribute(string _path, bool _flag)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // Always ends with ERROR_ARGUMENT or ERROR_NOTSUPPORTED; _flag is not used.
        JCloudManager.s_Master.StartCoroutine(_LocalSetFileAttribute(_path, _flag, req));
        return req;
    }
    public static JCloudRequest LocalSetDirectoryAttribute(string _path, bool _flag)
    {
        JCloudManager.MasterNullCheck();
        JCloudRequest req = new JCloudRequest();
        // Same outcome as LocalSetFileAttribute, applied to a directory path.
        JCloudManager.s_Master.StartCoroutine(_LocalSetDirectoryAttribute(_path, _flag, req));
        return req;
    }

    #region Coroutine

    /// <summary>
    /// file操作の存在するかチェック
    /// </summary>
    /// <param name="_path">ファイルへのローカルパス</param>
    /// <param name="_request">この操作の中間操作の管理オブジェクト</param>
    /// <returns>戻りなし。 _requestのコールバックに結果</returns>
    protected static IEnumerator _LocalExists(string _path, JCloudRequest _request)
    {
        // The same guard opens most coroutines. A null or empty path sets ERROR_ARGUMENT and
        // finishes without setting _IsSuccess, and no file system call is made.
        if (_path == null || _path == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        // C# allows yield break inside try and catch blocks. Each coroutine therefore records a
        // failure on the request and ends, instead of letting the exception escape into the
        // coroutine runner.
        try
        {
            // _Data becomes false for a missing file and also for a path that names a directory,
            // since File.Exists only reports files.
            _request._Data = File.Exists(JCloudManager.s_DocumentsPath + _path);
        }
        catch
        {
            // The bare catch maps any failure to the generic ERROR code, without separating
            // argument problems from access problems.
            _request._Result = JCloudRequest.Kind.ERROR;
            _request._IsFinish = true;
            yield break;
        }
        // The success path writes only the flags, because _Data was already set inside the try
        // block.
        _request._IsSuccess = true;
        _request._IsFinish = true;
    }
    /// <summary>
    /// ストレージの存在チェックは非対応
    /// </summary>
    protected static IEnumerator _LocalGetDirectory(string _path, JCloudRequest _request)
    {
        if (_path == null || _path == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        // Arguments are still validated first, so a bad path reports ERROR_ARGUMENT rather than
        // INVALID.
        _request._Result = JCloudRequest.Kind.INVALID;
        _request._IsFinish = true;
    }
    /// <summary>
    /// ローカルでは非対応
    /// </summary>
    protected static IEnumerator _LocalGetStorageInfo(string _path, JCloudRequest _request)
    {
        if (_path == null || _path == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        // Like _LocalGetDirectory, a valid path always ends in INVALID.
        _request._Result = JCloudRequest.Kind.INVALID;
        _request._IsFinish = true;
    }
    /// <summary>
    /// ローカルでは非対応
    /// </summary>
    protected static IEnumerator _LocalAppendFile(string _path, byte[] _data, JCloudRequest _request)
    {
        // Null and zero-length data are both rejected here. The order of the checks decides
        // whether a caller sees ERROR_ARGUMENT or INVALID.
        if (_path == null || _path == string.Empty ||
            _data == null || _data.Length == 0)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        _request._Result = JCloudRequest.Kind.INVALID;
        _request._IsFinish = true;
    }
    /// <summary>
    /// ローカルでは非対応
    /// </summary>
    protected static IEnumerator _LocalCreateFileWithType(string _path, byte[] _data, string _type, JCloudRequest _request)
    {
        // _type is checked by Length, so an empty type string is an argument error, just like a
        // missing path or empty data.
        if (_path == null || _path == string.Empty ||
            _data == null || _data.Length == 0 ||
            _type == null || _type.Length == 0)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        _request._Result = JCloudRequest.Kind.INVALID;
        _request._IsFinish = true;
    }
    /// <summary>
    /// file操作の作成
    /// </summary>
    /// <param name="_path">ファイルへのローカルパス</param>
    /// <param name="_data">ファイルのデータ</param>
    /// <param name="_request">この操作の中間操作の管理オブジェクト</param>
    /// <returns>戻りなし。 _requestのコールバックに結果</returns>
    protected static IEnumerator _LocalCreateFile(string _path, byte[] _data, JCloudRequest _request)
    {
        // Only the path is checked here. A null _data reaches File.WriteAllBytes, which throws
        // ArgumentNullException, reported as ERROR_ARGUMENT. An empty array writes a zero-length
        // file and succeeds.
        if (_path == null || _path == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        try
        {
            // WriteAllBytes creates the file or truncates and replaces an existing one, so there
            // is no TARGETEXISTS case. A missing parent folder raises DirectoryNotFoundException.
            File.WriteAllBytes(JCloudManager.s_DocumentsPath + _path, _data);
        }
        catch (Exception e)
        {
            // ArgumentNullException derives from ArgumentException, and PathTooLongException
            // derives from IOException. Testing this branch first is what makes an over-long path
            // ERROR_ARGUMENT instead of ERROR_NOACCESS.
            if (e is ArgumentException ||
                e is ArgumentNullException ||
                e is NotSupportedException ||
                e is PathTooLongException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            }
            else if (e is UnauthorizedAccessException ||
                e is IOException ||
                e.GetType().FullName.Equals("System.Security.SecurityException") ||
                e is DirectoryNotFoundException ||
                e is FileNotFoundException)
            {
                // DirectoryNotFoundException and FileNotFoundException are IOExceptions and share
                // this branch, so a missing parent directory gives ERROR_NOACCESS here, not
                // ERROR_TARGETNOTFOUND. The SecurityException test compares the exact type name,
                // so any subclass falls through to ERROR.
                _request._Result = JCloudRequest.Kind.ERROR_NOACCESS;
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR;
            }
            _request._IsFinish = true;
            yield break;
        }
        _request._IsSuccess = true;
        // true is a plain success marker. Operations that return a value put that value in _Data
        // instead.
        _request._Data = true;
        _request._IsFinish = true;
    }
    /// <summary>
    /// file操作の削除
    /// </summary>
    /// <param name="_path">ファイルへのローカルパス</param>
    /// <param name="_request">この操作の中間操作の管理オブジェクト</param>
    /// <returns>戻りなし。 _requestのコールバックに結果</returns>
    protected static IEnumerator _LocalDeleteFile(string _path, JCloudRequest _request)
    {
        if (_path == null || _path == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        try
        {
            // File.Delete does not throw for a missing file. Without this check, deleting a
            // nonexistent file would report success instead of ERROR_TARGETNOTFOUND.
            if (File.Exists(JCloudManager.s_DocumentsPath + _path))
            {
                File.Delete(JCloudManager.s_DocumentsPath + _path);
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR_TARGETNOTFOUND;
                _request._IsFinish = true;
                yield break;
            }
        }
        catch (Exception e)
        {
            if (e is ArgumentException ||
                e is ArgumentNullException ||
                e is NotSupportedException ||
                e is PathTooLongException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            }
            else if (e is DirectoryNotFoundException ||
                e is FileNotFoundException)
            {
                // Both not-found types derive from IOException and are tested before it. Swapping
                // the two branches would turn them into ERROR_NOACCESS.
                _request._Result = JCloudRequest.Kind.ERROR_TARGETNOTFOUND;
            }
            else if (e is UnauthorizedAccessException ||
                e is IOException)
            {
                // Any other IOException, such as a file still held open, lands here.
                _request._Result = JCloudRequest.Kind.ERROR_NOACCESS;
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR;
            }
            _request._IsFinish = true;
            yield break;
        }
        _request._IsSuccess = true;
        _request._Data = true;
        _request._IsFinish = true;
    }
    /// <summary>
    /// file操作の読み込み
    /// </summary>
    /// <param name="_path">ファイルへのローカルパス</param>
    /// <param name="_request">この操作の中間操作の管理オブジェクト</param>
    /// <returns>戻りなし。 _requestのコールバックに結果</returns>
    protected static IEnumerator _LocalReadFile(string _path, JCloudRequest _request)
    {
        if (_path == null || _path == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        try
        {
            // The assignment happens only after the whole file has been read. On any exception
            // _Data is not written by this method.
            _request._Data = File.ReadAllBytes(JCloudManager.s_DocumentsPath + _path);
        }
        catch (Exception e)
        {
            if (e is ArgumentException ||
                e is ArgumentNullException ||
                e is NotSupportedException ||
                e is PathTooLongException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            }
            else if (e is DirectoryNotFoundException ||
                e is FileNotFoundException)
            {
                // As in the delete, the not-found types are tested before IOException, so a
                // missing file or folder gives ERROR_TARGETNOTFOUND.
                _request._Result = JCloudRequest.Kind.ERROR_TARGETNOTFOUND;
            }
            else if (e is UnauthorizedAccessException ||
                e is IOException ||
                e.GetType().FullName.Equals("System.Security.SecurityException"))
            {
                // Remaining IOExceptions, access denial and a SecurityException matched by exact
                // type name all count as ERROR_NOACCESS.
                _request._Result = JCloudRequest.Kind.ERROR_NOACCESS;
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR;
            }
            _request._IsFinish = true;
            yield break;
        }
        // Unlike the create, delete and copy paths, success leaves the byte array in _Data instead
        // of true.
        _request._IsSuccess = true;
        _request._IsFinish = true;
    }
    /// <summary>
    /// file操作の最終更新時刻
    /// </summary>
    /// <param name="_path">ファイルへのローカルパス</param>
    /// <param name="_request">この操作の中間操作の管理オブジェクト</param>
    /// <returns>戻りなし。 _requestのコールバックに結果</returns>
    protected static IEnumerator _LocalGetFileModifiedTime(string _path, JCloudRequest _request)
    {
        if (_path == null || _path == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        try
        {
            // File.GetLastWriteTime does not throw for a missing file; it returns a fixed
            // placeholder time. This explicit check is what turns a missing file into
            // ERROR_TARGETNOTFOUND.
            if (File.Exists(JCloudManager.s_DocumentsPath + _path))
            {
                // The DateTime is in local time, as File.GetLastWriteTime returns it.
                _request._Data = File.GetLastWriteTime(JCloudManager.s_DocumentsPath + _path);
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR_TARGETNOTFOUND;
                _request._IsFinish = true;
                yield break;
            }
        }
        catch (Exception e)
        {
            if (e is ArgumentException ||
                e is ArgumentNullException ||
                e is NotSupportedException ||
                e is PathTooLongException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            }
            else if (e is IOException)
            {
                // Every IOException not caught by the first branch is reported here as
                // ERROR_TARGETNOTFOUND, not as an access error.
                _request._Result = JCloudRequest.Kind.ERROR_TARGETNOTFOUND;
            }
            else if (e is UnauthorizedAccessException)
            {
                // Only UnauthorizedAccessException is treated as an access problem in this method.
                _request._Result = JCloudRequest.Kind.ERROR_NOACCESS;
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR;
            }
            _request._IsFinish = true;
            yield break;
        }
        _request._IsSuccess = true;
        _request._IsFinish = true;
    }
    /// <summary>
    /// file操作のコピー
    /// </summary>
    /// <param name="_from">コピー元となるファイルへのローカルパス</param>
    /// <param name="_to">コピー先となるファイルへのローカルパス</param>
    /// <param name="_overwrite">上書きするか</param>
    /// <param name="_request">この操作の中間操作の管理オブジェクト</param>
    /// <returns>戻りなし。 _requestのコールバックに結果</returns>
    protected static IEnumerator _LocalCopyFile(string _from, string _to, bool _overwrite, JCloudRequest _request)
    {
        if (_from == null || _from == string.Empty ||
            _to == null || _to == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        try
        {
            // The destination is checked up front. With _overwrite false, an existing target
            // returns ERROR_TARGETEXISTS without calling File.Copy.
            if (File.Exists(JCloudManager.s_DocumentsPath + _to))
            {
                if (_overwrite)
                {
                    // _overwrite is always true on this branch, so File.Copy replaces the existing
                    // file.
                    File.Copy(JCloudManager.s_DocumentsPath + _from, JCloudManager.s_DocumentsPath + _to, _overwrite);
                }
                else
                {
                    _request._Result = JCloudRequest.Kind.ERROR_TARGETEXISTS;
                    _request._IsFinish = true;
                    yield break;
                }
            }
            else
            {
                // The destination did not exist when checked, so the flag only matters if a file
                // appears at that path before the copy.
                File.Copy(JCloudManager.s_DocumentsPath + _from, JCloudManager.s_DocumentsPath + _to, _overwrite);
            }
        }
        catch (Exception e)
        {
            if (e is ArgumentException ||
               e is ArgumentNullException ||
               e is NotSupportedException ||
               e is PathTooLongException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            }
            else if (e is FileNotFoundException)
            {
                // A missing source file raises FileNotFoundException, so here TARGETNOTFOUND
                // refers to the source, not the destination.
                _request._Result = JCloudRequest.Kind.ERROR_TARGETNOTFOUND;
            }
            else if (e is UnauthorizedAccessException ||
                e is DirectoryNotFoundException)
            {
                // This method lists no plain IOException. An IOException that is neither not-found
                // type falls through to the generic ERROR below.
                _request._Result = JCloudRequest.Kind.ERROR_NOACCESS;
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR;
            }
            _request._IsFinish = true;
            yield break;
        }
        _request._IsSuccess = true;
        _request._Data = true;
        _request._IsFinish = true;
    }
    /// <summary>
    /// file操作の移動
    /// </summary>
    /// <param name="_from">移動元となるファイルへのローカルパス</param>
    /// <param name="_to">移動先となるファイルへのローカルパス</param>
    /// <param name="_overwrite">上書きするか</param>
    /// <param name="_request">この操作の中間操作の管理オブジェクト</param>
    /// <returns>戻りなし。 _requestのコールバックに結果</returns>
    protected static IEnumerator _LocalMoveFile(string _from, string _to, bool _overwrite, JCloudRequest _request)
    {
        if (_from == null || _from == string.Empty ||
            _to == null || _to == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        try
        {
            if (File.Exists(JCloudManager.s_DocumentsPath + _to))
            {
                if (_overwrite)
                {
                    // The existing destination is deleted before the move, because the
                    // two-argument File.Move does not replace an existing file. This happens only
                    // when _overwrite is true.
                    File.Delete(JCloudManager.s_DocumentsPath + _to);
                }
                else
                {
                    _request._Result = JCloudRequest.Kind.ERROR_TARGETEXISTS;
                    _request._IsFinish = true;
                    yield break;
                }
            }
            // A missing source raises FileNotFoundException. A missing destination folder raises
            // DirectoryNotFoundException.
            File.Move(JCloudManager.s_DocumentsPath + _from, JCloudManager.s_DocumentsPath + _to);
        }
        catch (Exception e)
        {
            if (e is ArgumentException ||
               e is ArgumentNullException ||
               e is NotSupportedException ||
               e is PathTooLongException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            }
            else if (e is FileNotFoundException)
            {
                // FileNotFoundException is tested before the IOException group, so a missing
                // source gives TARGETNOTFOUND rather than NOACCESS.
                _request._Result = JCloudRequest.Kind.ERROR_TARGETNOTFOUND;
            }
            else if (e is UnauthorizedAccessException ||
                e is DirectoryNotFoundException ||
                e is IOException)
            {
                // A missing destination folder, a locked file and other IOExceptions all give
                // ERROR_NOACCESS.
                _request._Result = JCloudRequest.Kind.ERROR_NOACCESS;
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR;
            }
            _request._IsFinish = true;
            yield break;
        }
        _request._IsSuccess = true;
        _request._Data = true;
        _request._IsFinish = true;
    }

    /// <summary>
    /// ディレクトリの作成
    /// </summary>
    /// <param name="_path">ルートからディレクトリへのローカルパス</param>
    /// <param name="_request">内部操作の管理オブジェクト</param>
    /// <returns>戻りなし。 _requestのコールバックに結果</returns>
    protected static IEnumerator _LocalCreateDirectory(string _path, JCloudRequest _request)
    {
        if (_path == null || _path == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        try
        {
            // CreateDirectory creates missing parent directories too, and does not fail when the
            // directory already exists. An existing directory therefore also yields success with
            // _Data true.
            Directory.CreateDirectory(JCloudManager.s_DocumentsPath + _path);
        }
        catch (Exception e)
        {
            if (e is ArgumentException ||
               e is ArgumentNullException ||
               e is NotSupportedException ||
               e is PathTooLongException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            }
            else if (e is UnauthorizedAccessException ||
                e is IOException ||
                e.GetType().FullName.Equals("System.Security.SecurityException") ||
                e is DirectoryNotFoundException)
            {
                // A path where a file already exists raises IOException and is reported here as
                // ERROR_NOACCESS.
                _request._Result = JCloudRequest.Kind.ERROR_NOACCESS;
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR;
            }
            _request._IsFinish = true;
            yield break;
        }
        _request._IsSuccess = true;
        _request._Data = true;
        _request._IsFinish = true;
    }
    /// <summary>
    /// ディレクトリの存在チェック
    /// </summary>
    /// <param name="_path">ルートからチェックしたいディレクトリへのローカルパス</param>
    /// <param name="_request">この操作の中間操作の管理オブジェクト</param>
    /// <remarks>操作に成功すると「JCloudRequest.Data」にbool型で結果が入っています</remarks>
    /// <returns>戻りなし。 _requestのコールバックに結果</returns>
    protected static IEnumerator _LocalDirectoryExists(string _path, JCloudRequest _request)
    {
        if (_path == null || _path == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        try
        {
            // _Data becomes false for a path that names a file, since Directory.Exists only
            // reports directories.
            _request._Data = Directory.Exists(JCloudManager.s_DocumentsPath + _path);
        }
        catch
        {
            // As in _LocalExists, any failure is reported as the generic ERROR.
            _request._Result = JCloudRequest.Kind.ERROR;
            _request._IsFinish = true;
            yield break;
        }
        _request._IsSuccess = true;
        _request._IsFinish = true;
    }
    /// <summary>
    /// ディレクトリの削除
    /// </summary>
    /// <param name="_path">ルートから削除したいディレクトリへのローカルパス</param>
    /// <param name="_request">この操作の中間操作の管理オブジェクト</param>
    /// <returns>戻りなし。 _requestのコールバックに結果</returns>
    protected static IEnumerator _LocalDeleteDirectory(string _path, JCloudRequest _request)
    {
        if (_path == null || _path == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        try
        {
            // The explicit existence check reports a missing directory as ERROR_TARGETNOTFOUND
            // without entering Directory.Delete.
            if (Directory.Exists(JCloudManager.s_DocumentsPath + _path))
            {
                // true makes the delete recursive, removing all files and subdirectories beneath
                // the path. A file that is still in use raises IOException, reported as
                // ERROR_NOACCESS.
                Directory.Delete(JCloudManager.s_DocumentsPath + _path, true);
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR_TARGETNOTFOUND;
                _request._IsFinish = true;
                yield break;
            }
        }
        catch (Exception e)
        {
            if (e is ArgumentException ||
                e is ArgumentNullException ||
                e is NotSupportedException ||
                e is PathTooLongException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            }
            else if (e is DirectoryNotFoundException)
            {
                // DirectoryNotFoundException is tested before the IOException branch that would
                // otherwise catch it.
                _request._Result = JCloudRequest.Kind.ERROR_TARGETNOTFOUND;
            }
            else if (e is UnauthorizedAccessException ||
                e is IOException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_NOACCESS;
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR;
            }
            _request._IsFinish = true;
            yield break;
        }
        _request._IsSuccess = true;
        _request._Data = true;
        _request._IsFinish = true;
    }
    /// <summary>
    /// ローカルの子ディレクトリを一覧取得
    /// </summary>
    /// <param name="_path">ディレクトリのローカルパス</param>
    /// <param name="_request">この操作の中間操作の管理オブジェクト</param>
    /// <remarks>操作に成功すると「JCloudRequest.Data」にstring[]型で結果が入っています</remarks>
    /// <returns>戻りなし。 _requestのコールバックに結果</returns>
    protected static IEnumerator _LocalGetChildDirectories(string _path, JCloudRequest _request)
    {
        // Only null is rejected here. An empty path is allowed and lists the subdirectories of the
        // documents root itself.
        if (_path == null)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        try
        {
            // GetDirectories returns full paths built from the string it receives, so each entry
            // starts with root + _path.
            _request._Data = Directory.GetDirectories(JCloudManager.s_DocumentsPath + _path);
        }
        catch (Exception e)
        {
            if (e is ArgumentException ||
               e is ArgumentNullException ||
               e is NotSupportedException ||
               e is PathTooLongException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            }
            else if (e is DirectoryNotFoundException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_TARGETNOTFOUND;
            }
            else if (e is UnauthorizedAccessException ||
                e is IOException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_NOACCESS;
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR;
            }
            _request._IsFinish = true;
            yield break;
        }
        // Each entry is shortened by the length of root + _path. With root "/d" and _path
        // "/saves", "/d/saves/slot1" loses 8 characters and becomes "/slot1", which can be
        // appended to _path again. With "/saves/" it becomes "slot1".
        List<string> dellist = new List<string>();
        // The as-cast reads back the array stored in _Data inside the try block.
        string[] dirs = _request._Data as string[];
        for (int i = 0; i < dirs.Length; i++)
        {
            dellist.Add(dirs[i].Remove(0, (JCloudManager.s_DocumentsPath + _path).Length));
        }
        _request._IsSuccess = true;
        // _Data is replaced with the shortened names, so callers receive names relative to _path,
        // not full paths.
        _request._Data = dellist.ToArray();
        _request._IsFinish = true;
    }
    /// <summary>
    /// ローカルの子ファイルを一覧取得
    /// </summary>
    /// <param name="_path">ディレクトリのローカルパス</param>
    /// <param name="_request">この操作の中間操作の管理オブジェクト</param>
    /// <remarks>操作に成功すると「JCloudRequest.Data」にstring[]型で結果が入っています</remarks>
    /// <returns>戻りなし。 _requestのコールバックに結果</returns>
    protected static IEnumerator _LocalGetChildFiles(string _path, JCloudRequest _request)
    {
        // As with child directories, an empty path is accepted and lists the files directly under
        // the documents root.
        if (_path == null)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        try
        {
            // GetFiles is not recursive, so only files directly inside the directory are listed.
            _request._Data = Directory.GetFiles(JCloudManager.s_DocumentsPath + _path);
        }
        catch (Exception e)
        {
            if (e is ArgumentException ||
               e is ArgumentNullException ||
               e is NotSupportedException ||
               e is PathTooLongException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            }
            else if (e is DirectoryNotFoundException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_TARGETNOTFOUND;
            }
            else if (e is UnauthorizedAccessException ||
                e is IOException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_NOACCESS;
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR;
            }
            _request._IsFinish = true;
            yield break;
        }

        // Same trimming as for child directories: root "/d" with _path "/saves" turns
        // "/d/saves/a.dat" into "/a.dat".
        List<string> dellist = new List<string>();
        string[] files = _request._Data as string[];
        for (int i = 0; i < files.Length; i++)
        {
            dellist.Add(files[i].Remove(0, (JCloudManager.s_DocumentsPath + _path).Length));
        }
        _request._IsSuccess = true;
        // The shortened names replace the full paths before _IsFinish is set.
        _request._Data = dellist.ToArray();
        _request._IsFinish = true;
    }
    /// <summary>
    /// ディレクトリの最終更新時間
    /// </summary>
    /// <param name="_path">ディレクトリのローカルパス</param>
    /// <param name="_request">この操作の中間操作の管理オブジェクト</param>
    /// <remarks>操作に成功すると「JCloudRequest.Data」にDateTime型で結果が入ります</remarks>
    /// <returns>戻りなし。 _requestのコールバックに結果</returns>
    protected static IEnumerator _LocalGetDirectoryModifiedTime(string _path, JCloudRequest _request)
    {
        if (_path == null || _path == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        try
        {
            // Directory.GetLastWriteTime also returns a placeholder for a missing path instead of
            // throwing, so this check decides ERROR_TARGETNOTFOUND.
            if (Directory.Exists(JCloudManager.s_DocumentsPath + _path))
            {
                _request._Data = Directory.GetLastWriteTime(JCloudManager.s_DocumentsPath + _path);
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR_TARGETNOTFOUND;
                _request._IsFinish = true;
                yield break;
            }
        }
        catch (Exception e)
        {
            if (e is ArgumentException ||
               e is ArgumentNullException ||
               e is NotSupportedException ||
               e is PathTooLongException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            }
            else if (e is IOException)
            {
                // As in the file variant, every IOException not caught above is reported as
                // ERROR_TARGETNOTFOUND.
                _request._Result = JCloudRequest.Kind.ERROR_TARGETNOTFOUND;
            }
            else if (e is UnauthorizedAccessException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_NOACCESS;
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR;
            }
            _request._IsFinish = true;
            yield break;
        }

        _request._IsSuccess = true;
        _request._IsFinish = true;
    }
    /// <summary>
    /// ディレクトリのコピー
    /// </summary>
    /// <param name="_from">コピー元のディレクトリへのローカルパス</param>
    /// <param name="_to">コピー先となるディレクトリへのローカルパス</param>
    /// <param name="_overwrite">コピー先にディレクトリがあった時に上書きするか</param>
    /// <param name="_request">この操作の中間操作の管理オブジェクト</param>
    /// <returns>戻りなし。 _requestのコールバックに結果</returns>
    protected static IEnumerator _LocalCopyDirectory(string _from, string _to, bool _overwrite, JCloudRequest _request)
    {
        if (_from == null || _from == string.Empty ||
            _to == null || _to == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        try
        {
            // The source is checked before anything is deleted, so a missing source never causes
            // the destination to be removed.
            if (!Directory.Exists(JCloudManager.s_DocumentsPath + _from))
            {
                _request._Result = JCloudRequest.Kind.ERROR_TARGETNOTFOUND;
                _request._IsFinish = true;
                yield break;
            }
            if (Directory.Exists(JCloudManager.s_DocumentsPath + _to))
            {
                if (_overwrite)
                {
                    // The delete is recursive, so an existing destination with contents is
                    // replaced too.
                    Directory.Delete(JCloudManager.s_DocumentsPath + _to, true);
                }
                else
                {
                    _request._Result = JCloudRequest.Kind.ERROR_TARGETEXISTS;
                    _request._IsFinish = true;
                    yield break;
                }
            }
            // JCloudManager.CopyDirectory does the copy on the full paths, and the catch below
            // maps whatever it throws.
            JCloudManager.CopyDirectory(JCloudManager.s_DocumentsPath + _from, JCloudManager.s_DocumentsPath + _to);
        }
        catch (Exception e)
        {
            if (e is ArgumentException ||
               e is ArgumentNullException ||
               e is NotSupportedException ||
               e is PathTooLongException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            }
            else if (e is UnauthorizedAccessException ||
                e is DirectoryNotFoundException ||
                e is FileNotFoundException ||
                e is IOException)
            {
                // Every IOException here, including both not-found types, is ERROR_NOACCESS. Only
                // the explicit source check above produces TARGETNOTFOUND.
                _request._Result = JCloudRequest.Kind.ERROR_NOACCESS;
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR;
            }
            _request._IsFinish = true;
            yield break;
        }

        _request._IsSuccess = true;
        _request._Data = true;
        _request._IsFinish = true;
    }
    /// <summary>
    /// ディレクトリの移動
    /// </summary>
    /// <param name="_from">移動元のディレクトリへのローカルパス</param>
    /// <param name="_to">移動先となるディレクトリへのローカルパス</param>
    /// <param name="_overwrite">移動先にディレクトリがあった時に上書きするか</param>
    /// <param name="_request">この操作の中間操作の管理オブジェクト</param>
    /// <returns>戻りなし。 _requestのコールバックに結果</returns>
    protected static IEnumerator _LocalMoveDirectory(string _from, string _to, bool _overwrite, JCloudRequest _request)
    {
        if (_from == null || _from == string.Empty ||
            _to == null || _to == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        try
        {
            // Unlike the copy, the source is not checked before the destination is handled. Only
            // Directory.Move reports a missing source.
            if (Directory.Exists(JCloudManager.s_DocumentsPath + _to))
            {
                if (_overwrite)
                {
                    // Unlike the copy, this delete is not recursive, so it only removes an empty
                    // destination. A destination with contents makes it throw IOException, which
                    // is reported as ERROR_NOACCESS before any move happens.
                    Directory.Delete(JCloudManager.s_DocumentsPath + _to);
                }
                else
                {
                    _request._Result = JCloudRequest.Kind.ERROR_TARGETEXISTS;
                    _request._IsFinish = true;
                    yield break;
                }
            }
            // A missing source raises DirectoryNotFoundException, mapped below to
            // ERROR_TARGETNOTFOUND. An existing destination was handled above, either by deleting
            // it or by returning ERROR_TARGETEXISTS.
            Directory.Move(JCloudManager.s_DocumentsPath + _from, JCloudManager.s_DocumentsPath + _to);
        }
        catch (Exception e)
        {
            if (e is ArgumentException ||
               e is ArgumentNullException ||
               e is NotSupportedException ||
               e is PathTooLongException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            }
            else if (e is DirectoryNotFoundException)
            {
                _request._Result = JCloudRequest.Kind.ERROR_TARGETNOTFOUND;
            }
            else if (e is UnauthorizedAccessException ||
                e is IOException)
            {
                // Other IOExceptions, such as a destination on another volume, are reported as
                // ERROR_NOACCESS.
                _request._Result = JCloudRequest.Kind.ERROR_NOACCESS;
            }
            else
            {
                _request._Result = JCloudRequest.Kind.ERROR;
            }
            _request._IsFinish = true;
            yield break;
        }

        _request._IsSuccess = true;
        _request._Data = true;
        _request._IsFinish = true;
    }
    /// <summary>
    /// ローカルでは非対応
    /// </summary>
    protected static IEnumerator _LocalSetFileAttribute(string _path, bool _flag, JCloudRequest _request)
    {
        if (_path == null || _path == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        // Attribute changes report ERROR_NOTSUPPORTED, a different code from the INVALID used by
        // the other unsupported operations. A caller testing for one code will not catch the
        // other.
        _request._Result = JCloudRequest.Kind.ERROR_NOTSUPPORTED;
        _request._IsFinish = true;
    }
    /// <summary>
    /// ローカルでは非対応
    /// </summary>
    protected static IEnumerator _LocalSetDirectoryAttribute(string _path, bool _flag, JCloudRequest _request)
    {
        if (_path == null || _path == string.Empty)
        {
            _request._Result = JCloudRequest.Kind.ERROR_ARGUMENT;
            _request._IsFinish = true;
            yield break;
        }
        // Like the file variant, this always ends here once the path is valid, and _flag is not
        // read.
        _request._Result = JCloudRequest.Kind.ERROR_NOTSUPPORTED;
        _request._IsFinish = true;
    }
    #endregion Coroutine

    #endregion Local

    #endregion Public members
}
