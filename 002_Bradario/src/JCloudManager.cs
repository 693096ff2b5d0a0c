/*
 * Keeps per-id download bookkeeping in static dictionaries shared across threads, and supplies one
 * persistent Unity object plus packet and file helpers. Callers bracket a download with
 * JMasterDownloadBegin and JMasterDownloadEnd, which reference-count the id, and poll results and
 * progress through JMasterCB and JMasterCBProgress. Cache writes for an id are serialized by a
 * ticket scheme: JMasterBegineWriteCacheFile hands out numbers, JMasterQueryWriteBegin reports
 * whether a number's turn has come, and JMasterCommitWriteCacheFile advances the turn.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;


[AddComponentMenu("")]
public class JCloudManager : MonoBehaviour
{
	static public string Cache_Path;
	/// <summary>
	/// Unity runs this when the component is added, so Cache_Path stays null until the first
	/// instance exists and is set only once.
	/// </summary>
	public JCloudManager ()
	{
		if (!_static_init) {
			Cache_Path = Application.persistentDataPath + "/JCloudCache";
			 _static_init = true;
		}
	}
	static public bool _static_init = false;
	static public Dictionary<int,global::B.w> thrd_state = new Dictionary<int, global::B.w>();
	static public Dictionary<int,JCloudManager.DR> download_request = new Dictionary<int, JCloudManager.DR>();
	static public Dictionary<int,float> download_stat = new Dictionary<int, float> ();
	static public Dictionary<int,int> download_ref = new Dictionary<int, int> ();
	/// <summary>
	/// Field a is the ticket currently allowed to write; b is the next ticket to hand out.
	/// </summary>
	static private Dictionary<int,DRD> download_mutex = new Dictionary<int, DRD> ();
	static protected JCloudManager _instance = null;
	static protected object _lock = new object();
	
	public struct DR {
		public bool finished;
		public global::B.u? out_body;
	}
	private struct DRD {
		public int a;
		public int b;
		public DRD(int _a, int _b){
			a = _a;
			b = _b;
		}
	}
	
	
	static public bool IsInited ()
	{
		return false;
	}
	/// <summary>
	/// Inits the when load scene.
	/// </summary>
	static public void InitWhenLoadScene(){
		if (_instance == null) {
			// Double-checked locking ensures concurrent callers create only one GameObject, and
			// DontDestroyOnLoad keeps it across scene loads.
			lock (_lock) {
				if (_instance == null) {
					//If no instance, then auto add one
					GameObject live2DManager = new GameObject (kj.vl.Dp(), typeof(JCloudManager));
					_instance = live2DManager.GetComponent<JCloudManager> ();
					DontDestroyOnLoad (live2DManager);
				}
			}
		}
	}
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>The instance.</returns>
	static public JCloudManager Get ()
	{
		if(_instance == null){
		  InitWhenLoadScene ();
		}
		return _instance;
	}
	
	static public void JMasterDownloadBegin (int moc)
	{
		// Every download dictionary is guarded by locking thrd_state, not by locking each
		// dictionary.
		lock (thrd_state) {
			// Each Begin adds a reference, so two Begins give a count of 2 while the state keeps
			// its first value.
			if (!download_ref.ContainsKey (moc)) {
				download_ref.Add (moc, 1);
			} else {
				download_ref [moc]++;
			}
			if(!thrd_state.ContainsKey(moc)){
				thrd_state.Add(moc, global::B.w.a);
			}
			
		}
	}
	static public global::B.w JMasterThrdGet (int moc)
	{
		lock (thrd_state) {
			if(thrd_state.ContainsKey(moc)){
				return thrd_state[moc];
			}else{
				return global::B.w.A;
			}
			
		}
	}
	static public void JMasterDownloadEnd (int moc)
	{
		lock (thrd_state) {
			// The request and progress entries are cleared on every End, but the state and count
			// go only when the count reaches 0; after two Begins, the first End leaves the count
			// at 1 and the state in place.
			if (download_ref.ContainsKey (moc)) {
				download_ref[moc]--;
				if(download_request.ContainsKey (moc)){
					download_request.Remove (moc);
				}
				if(download_stat.ContainsKey (moc)){
					download_stat.Remove (moc);
				}
				if(download_ref[moc] == 0){
					if(thrd_state.ContainsKey (moc)){
						thrd_state.Remove (moc);
					}
					download_ref.Remove (moc);
				}
			} else {
				// An End with no matching Begin still clears leftover entries.
				if(thrd_state.ContainsKey (moc)){
					thrd_state.Remove (moc);
				}
				if(download_request.ContainsKey (moc)){
					download_request.Remove (moc);
				}
				if(download_stat.ContainsKey (moc)){
					download_stat.Remove (moc);
				}
			}
		}
	}

	static public bool JMasterCB (int moc, out JCloudManager.DR? out_res)
	{
		lock (thrd_state) {
			if(download_request.ContainsKey(moc)){
				out_res = download_request[moc];
				return true;
			}
		}
		out_res = null;
		return false;
	}

	static public bool JMasterCBProgress (int moc, out float out_progress)
	{
		lock (thrd_state) {
			if(download_stat.ContainsKey(moc)){
				out_progress = download_stat[moc];
				return true;
			}
		}
		out_progress = 0f;
		return false;
	}
	static public int JMasterBegineWriteCacheFile (int moc)
	{
		
		// The first call for an id returns 0 and stores (0,1); three calls return 0, 1 and 2,
		// leaving (0,3).
		lock (download_mutex) {
			if(download_mutex.ContainsKey(moc)){
				
				DRD lkcomio = download_mutex[moc];
				var linul  = lkcomio.b;
				lkcomio.b = lkcomio.b + 1;
				download_mutex[moc] = lkcomio;
				return linul;
			} else {
				download_mutex.Add(moc, new DRD(0,1));
				return 0;
			}
		}
	}
	static public bool JMasterQueryWriteBegin (int moc, int begin_number){
		lock (download_mutex) {
			if(download_mutex.ContainsKey(moc)){
				DRD lkcomio = download_mutex[moc];
				// Only the ticket equal to a may write; with no entry, nothing is pending and the
				// answer is false.
				return begin_number == lkcomio.a;
			} else {
				return false;
			}
		}
	}
	static public void JMasterCommitWriteCacheFile(int moc){
		//write end
		lock (download_mutex) {
			if (download_mutex.ContainsKey (moc)) {
				DRD lkcomio = download_mutex[moc];
				lkcomio.a = lkcomio.a + 1;
				// When a catches up with b, every ticket is done, so the entry is dropped and the
				// next call restarts at 0.
				if(lkcomio.a == lkcomio.b){
					download_mutex.Remove (moc);
				}else{
					download_mutex[moc] = lkcomio;
				}
				
			}
		}
	}

	/// <summary>
	/// The body is a 4-byte count, then per entry a 1-byte flag, a 4-byte length and UTF-8 bytes,
	/// read in machine byte order. Only entries whose flag equals is_cache are kept, but every
	/// entry's bytes are skipped. With one true entry of length 3 and one false entry of length 2,
	/// is_cache true yields one string, and pp ends at 19.
	/// </summary>
	static public string[] ParsePacketBodyString(byte[] body, bool is_cache){
		if (body == null) {
			return null;
		}
		var count = System.BitConverter.ToUInt32(body, 0);
		var ro = new List<string> ();
		var pp = 4u;
		for(var iii = 0u; iii < count; iii++){
			var cache_b = System.BitConverter.ToBoolean(body, (int)pp);
			pp++;
			var str_len = System.BitConverter.ToUInt32(body, (int)pp);
			pp += 4u;
			if(cache_b == is_cache){
				System.Text.UTF8Encoding encoding=new System.Text.UTF8Encoding();
				var str = encoding.GetString(body, (int)pp, (int)str_len);
				ro.Add (str);
			}
			pp += str_len;
		}
		return ro.ToArray ();
	}

	/// <summary>
	/// 复制文件夹及文件
	/// </summary>
	/// <param name="sourceDirectory">原文件路径</param>
	/// <param name="targetDirectory">目标文件路径</param>
	static public void CopyDirectory(string sourceDirectory, string targetDirectory)
	{
		// Appending a separator lets file names be concatenated directly; an empty target fails on
		// this index.
		if (targetDirectory [targetDirectory.Length - 1] != Path.DirectorySeparatorChar) {
			targetDirectory += Path.DirectorySeparatorChar;
		}
		if (!Directory.Exists (targetDirectory)) {
			Directory.CreateDirectory (targetDirectory);
		}
		string[] fileList = Directory.GetFileSystemEntries (sourceDirectory);
		foreach (string file in fileList) {
			//先当作目录处理如果存在这个目录就递归Copy该目录下面的文件
			if (Directory.Exists (file)) {
				CopyDirectory (file, targetDirectory + Path.GetFileName (file));
			} //否则直接Copy文件
			else {
				// The true argument overwrites existing target files.
				File.Copy (file, targetDirectory + Path.GetFileName (file), true);
			}
		}
	}
}
