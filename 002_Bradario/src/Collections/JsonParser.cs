/*
 * Low-level helpers for the JSON view and for Unity game code. JsonParser reads and converts
 * character ranges inside a larger string, given as an offset plus an end or a length, so
 * JsonValue can parse numbers and strings in place without cutting substrings first.
 * AndroidNotifier forwards notification scheduling and cancelling to a static Java receiver
 * through Unity's Java bridge. ServiceLocator gives each MonoBehaviour subtype one shared
 * instance, found in the scene or created on demand. PlayerPrefsDate saves dates as the decimal
 * text of DateTime.ToBinary, and CoroutineRunner keeps at most one coroutine per runner going on a
 * given behaviour.
 */
namespace Collections
{
    public static class JsonParser
    {
        /// <summary>
        /// Decodes JSON escapes in text[offset, end), with end exclusive, such as the body of a
        /// quoted string without its quotes. Each backslash consumes the character after it. An
        /// escape letter not listed below appends nothing, so both it and the backslash are
        /// dropped.
        /// </summary>
        public static string Unescape(string text, int offset, int end)
        {
            // end - offset is an upper bound on the result, because every escape only makes the
            // text shorter.
            var tmp = new System.Text.StringBuilder(end - offset);
            for (int i = offset; i < end; ++i)
            {
                var c = text[i];
                if(c != '\\') {
                    tmp.Append(c);
                    continue;
                }
                // Steps onto the escape letter; the for loop's own ++i then moves past it.
                ++i;
                switch(text[i]) {
                case 'n': tmp.Append('\n'); continue;
                case 't': tmp.Append('\t'); continue;
                case 'r': tmp.Append('\r'); continue;
                case 'b': tmp.Append('\b'); continue;
                case 'f': tmp.Append('\f'); continue;
                case '"': tmp.Append('"'); continue;
                case '/': tmp.Append('/'); continue;
                case '\\': tmp.Append('\\'); continue;
                case 'u':
                    char ch0 = text[++i];
                    char ch1 = text[++i];
                    char ch2 = text[++i];
                    char ch3 = text[++i];
                    tmp.Append((char)(
                        HexDigit(ch0) * 4096 +
                        HexDigit(ch1) * 256 +
                        HexDigit(ch2) * 16 +
                        HexDigit(ch3)));
                    continue;
                }
            }
            return tmp.ToString();
        }
        /// <summary>
        /// Maps '0'-'9' and 'a'-'f' directly and treats any other character as 'A'-'F', so 'C'
        /// gives 12.
        /// </summary>
        private static int HexDigit(char c)
        {
            if('0' <= c && c <= '9') {
                return c - '0';
            } else if('a' <= c && c <= 'f') {
                return c - 'a' + 10;
            } else {
                return c - 'A' + 10;
            }
        }

        /// <summary>
        /// Compares length characters of lhs from lhsOffset with text from textOffset and stops at
        /// the first mismatch. A length of 0 gives true. Callers make sure both ranges fit, since
        /// indexing past either string throws.
        /// </summary>
        public static bool RegionEquals(string lhs, int lhsOffset, string text, int textOffset, int length)
        {
            while(length-- > 0) {
                if(lhs[lhsOffset++] != text[textOffset++]) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Parses an optional sign and decimal digits in text[offset, offset + length). Any other
        /// character, including whitespace or '.', returns defaultValue. The sign is read before
        /// the loop and applied after it, so the digits accumulate as a positive number.
        /// </summary>
        public static int ParseInt(string text, int offset, int length, int defaultValue)
        {
            int start = offset;
            if(text[offset] == '-' || text[offset] == '+') {
                ++start;
            }

            int value = 0;
            int end = offset + length;
            for(; start < end; ++start) {
                if('0' <= text[start] && text[start] <= '9') {
                    value = value * 10 + (text[start] - '0');
                    // For example 2147483648 wraps to a negative int at its last digit and returns
                    // defaultValue here.
                    if(value < 0) {
                        return defaultValue;
                    }
                    continue;
                }
                return defaultValue;
            }
            if(text[offset] == '-') {
                value = -value;
            }
            return value;
        }
        /// <summary>
        /// Same scheme as ParseInt, accumulating in a long.
        /// </summary>
        public static long ParseLong(string text, int offset, int length, long defaultValue)
        {
            int start = offset;
            if(text[offset] == '-' || text[offset] == '+') {
                ++start;
            }

            long value = 0;
            int end = offset + length;
            for(; start < end; ++start) {
                if('0' <= text[start] && text[start] <= '9') {
                    value = value * 10 + (text[start] - '0');
                    continue;
                }
                return defaultValue;
            }
            if(text[offset] == '-') {
                value = -value;
            }
            return value;
        }
        /// <summary>
        /// Parsed as a double and then narrowed, so the float rounding happens once at the end.
        /// </summary>
        public static float ParseFloat(string text, int offset, int length, float defaultValue)
        {
            return (float)ParseDouble(text, offset, length, defaultValue);
        }

        /// <summary>
        /// Integer and fraction digits go into one double, and divisorExponent counts the fraction
        /// digits minus the exponent. "1.25" gives 125 / 10^2 = 1.25; "12.5e1" gives 125 with
        /// divisorExponent 0;
        /// "5e-2" gives 5 / 10^2.
        /// </summary>
        public static double ParseDouble(string text, int offset, int length, double defaultValue)
        {
            int start = offset;
            if(text[offset] == '-' || text[offset] == '+') {
                ++start;
            }

            double value = 0;
            int end = offset + length;
            for(; start < end; ++start) {
                if('0' <= text[start] && text[start] <= '9') {
                    value = value * 10 + (text[start] - '0');
                    continue;
                }
                // The integer part ends at a decimal point or an exponent marker, and the
                // following steps pick up from start.
                if(text[start] == '.' || text[start] == 'e' || text[start] == 'E') {
                    break;
                }
                return defaultValue;
            }

            int divisorExponent = 0;
            // Fraction digits go into the same value, and each one adds 1 to divisorExponent.
            if(start < end && text[start] == '.') {
                ++start;
                while(start < end) {
                    if('0' <= text[start] && text[start] <= '9') {
                        value = value * 10 + (text[start] - '0');
                    } else if(text[start] == 'e' || text[start] == 'E') {
                        break;
                    } else {
                        return defaultValue;
                    }
                    ++start;
                    ++divisorExponent;
                }
            }

            // Anything left starts at 'e' or 'E'. ParseInt reads the exponent after it with
            // default 0, so a malformed exponent counts as 0. A negative divisorExponent
            // multiplies instead of dividing: "5e2" gives 5 / 10^-2 = 500.
            if(start < end) {
                divisorExponent -= ParseInt(text, start + 1, end - (start + 1), 0);
            }

            if(divisorExponent != 0) {
                defaultValue = value / System.Math.Pow(10, divisorExponent);
            } else {
                defaultValue = value;
            }
            // As in ParseInt, the sign is taken from the first character of the span.
            if(text[offset] == '-') {
                defaultValue = -defaultValue;
            }
            return defaultValue;
        }
    }
    /// <summary>
    /// Thin static wrapper around a Java receiver class. Each call creates its own Java references
    /// and disposes of them.
    /// </summary>
    public sealed class AndroidNotifier
    {
        static UnityEngine.AndroidJavaClass GetReceiverClass()
        {
            return new UnityEngine.AndroidJavaClass("nb.NATSUIMINotificationUnityReceiver");
        }
        /// <summary>
        /// Reads UnityPlayer.currentActivity. The UnityPlayer class handle is disposed here, while
        /// the returned activity object belongs to the caller, who disposes of it.
        /// </summary>
        static UnityEngine.AndroidJavaObject GetCurrentActivity()
        {
            using (UnityEngine.AndroidJavaClass tmp = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                return tmp.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
            }
        }

        public static void Initialize()
        {
        }

        public static void ScheduleNotification(int id, string title, string message, System.DateTime dateTime)
        {
            // Empty strings fill the big-title and big-message arguments.
            ScheduleNotificationDetailed(id, title, message, "", "", dateTime);
        }

        public static void ScheduleNotificationDetailed(int id, string title, string message, string bigTitle, string bigMessage, System.DateTime dateTime)
        {
            // Whole seconds until dateTime, truncated toward zero, so 90.7 s ahead gives 90.
            // DateTime subtraction ignores Kind, so dateTime is measured against the local Now as
            // it stands.
            long seconds = (long)(dateTime - System.DateTime.Now).TotalSeconds;
            // A time already past gives a negative count and nothing is sent. A time less than a
            // second ahead gives 0 and is still sent.
            if(seconds >= 0) {
                // The Java references are released once the call is made.
                using (UnityEngine.AndroidJavaClass receiver = GetReceiverClass())
                using (UnityEngine.AndroidJavaObject activity = GetCurrentActivity()) {
                    // The receiver's static UAD method gets the activity followed by every value
                    // as a string, with the delay in seconds last.
                    receiver.CallStatic(
                        "UAD", activity, id.ToString(), title.ToString(), message.ToString(), bigTitle, bigMessage, seconds.ToString());
                }
            }
        }

        /// <summary>
        /// UB receives the activity and the id in the same string form that scheduling used.
        /// </summary>
        public static void CancelNotification(int id)
        {
            using (UnityEngine.AndroidJavaClass receiver = GetReceiverClass())
            using (UnityEngine.AndroidJavaObject activity = GetCurrentActivity()) {
                receiver.CallStatic("UB", activity, id.ToString());
            }
        }
    }
    /// <summary>
    /// シングルトンのベース。
    /// </summary>
    public abstract class ServiceLocator<T0> : UnityEngine.MonoBehaviour
        where T0 : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Static fields belong to each closed type, so ServiceLocator&lt;A&gt; and
        /// ServiceLocator&lt;B&gt; keep separate instances and flags.
        /// </summary>
        private static T0 instance;
        /// <summary>
        /// Set by the OnDestroy of any T0 instance, and cleared only when an Awake registers a new
        /// instance.
        /// </summary>
        private static bool destroyed;
        protected ServiceLocator() { }
        public static T0 Instance
        {
            get
            {
                // After any T0 singleton is destroyed, Instance returns null until another one
                // awakes, so access during teardown does not create a new holder.
                if(ServiceLocator<T0>.destroyed) {
                    return null;
                }
                if(ServiceLocator<T0>.instance == null) {
                    // A scene search comes before creating anything, so an existing object is
                    // reused.
                    ServiceLocator<T0>.instance = FindObjectOfType<T0>();
                    if(ServiceLocator<T0>.instance == null) {
                        var t = typeof(T0);
                        // The new object's name comes from a string-table format string, with the
                        // type name as its argument.
                        var objectName = string.Format(StringTables.StringTable.GetString272(), t.Name);
                        var holder = new UnityEngine.GameObject(objectName, t);
                        DontDestroyOnLoad(holder);
                        ServiceLocator<T0>.instance = holder.GetComponent<T0>();

                    }
                }
                return ServiceLocator<T0>.instance;
            }
        }
        /// <summary>
        /// An instance placed in the scene becomes the one Instance returns, also after an earlier
        /// scene's instance was destroyed.
        /// </summary>
        [Lifecycle]
        protected virtual void Awake()
        {
            // Unity's overloaded == reports a destroyed instance as null, which is what lets a
            // later instance take over. A second instance that awakes while the first is still
            // alive is not registered, and Instance keeps returning the first.
            if(ServiceLocator<T0>.instance == null) {
                ServiceLocator<T0>.instance = this as T0;
                ServiceLocator<T0>.destroyed = false;
            }
        }
        [Lifecycle]
        protected virtual void OnDestroy()
        {
            ServiceLocator<T0>.destroyed = true;
        }
    }
    /// <summary>
    /// Persists DateTime values in Unity PlayerPrefs as the decimal text of DateTime.ToBinary,
    /// which keeps ticks and Kind together.
    /// </summary>
    public static class PlayerPrefsDate
    {
        public static System.DateTime GetDate(string key)
        {
            // A missing key reads as empty text, which ParseBinary turns into 0, so FromBinary
            // gives a tick count of 0.
            return FromBinaryString(
                UnityEngine.PlayerPrefs.GetString(key));
        }
        public static System.DateTime GetDateOrDefault(string key, System.DateTime defaultValue)
        {
            // The default is encoded the same way as a stored value, so both go through one
            // parsing path.
            return FromBinaryString(
                UnityEngine.PlayerPrefs.GetString(key, defaultValue.ToBinary().ToString()));
        }
        static System.DateTime FromBinaryString(string binaryString)
        {
            return System.DateTime.FromBinary(ParseBinary(binaryString));
        }
        public static void SetDate(string key, System.DateTime dt)
        {
            UnityEngine.PlayerPrefs.SetString(key, dt.ToBinary().ToString());
        }
        /// <summary>
        /// Reads an optional sign and then takes each character as a digit by subtracting '0', so
        /// "-123" gives -123. ToBinary encodes local times as negative numbers, which is why the
        /// sign is handled.
        /// </summary>
        static long ParseBinary(string text)
        {
            if(text.Length == 0) {
                return 0;
            }
            int offset = 0;
            switch(text[0]) {
            case '+':case '-':
                    ++offset;
                break;
            }
            long value = 0;
            for(; offset < text.Length; ++offset) {
                value = value * 10 + (text[offset] - '0');
            }
            if(text[0] == '-') {
                value *= -1;
            }
            return value;
        }
    }
    /// <summary>
    /// Tracks one coroutine on one behaviour. Because this is a struct, each copy has its own
    /// routine field, so keep the runner in a field and call it there rather than through copies.
    /// </summary>
    public struct CoroutineRunner
    {
        private readonly UnityEngine.MonoBehaviour behaviour;
        private System.Collections.IEnumerator routine;
        public CoroutineRunner(UnityEngine.MonoBehaviour behaviour)
        {
            this.behaviour = behaviour;
            routine = null;
        }
        /// <summary>
        /// True from Start until Stop. The field is not cleared when the routine finishes on its
        /// own.
        /// </summary>
        public bool IsRunning {
            get { return this.routine != null; }
        }
        public void Start(System.Collections.IEnumerator routine)
        {
            // Stopping first keeps at most one routine per runner.
            this.Stop();
            this.routine = routine;
            behaviour.StartCoroutine(routine);
        }

        public void Stop()
        {
            if(this.routine != null) {
                // Stops the coroutine through the same enumerator that was passed to
                // StartCoroutine.
                behaviour.StopCoroutine(this.routine);
                this.routine = null;
            }
        }
    }
}
