/*
 * Returns strings 1087 through 1390 of a shared table, one public static accessor per entry, 304
 * in all. Each accessor reads one slot of the class's Cache array and returns any non-null value
 * it finds there. Only when that slot is null does it call DecodeString, with three integers: the
 * same slot index, a second value that rises from entry to entry, and a third value. In every pair
 * traced below, the third value equals the step to the next entry's second value. The slot index
 * written in hex equals the number in the method name, so GetString1200 reads Cache[0x4b0]. The
 * accessors keep no state of their own beyond Cache and DecodeString, and they can be called in
 * any order.
 */
namespace StringTables
{
    internal partial class StringTable
    {
        /// <summary>
        /// This is the lowest accessor in this range. Slot 0x43f is 1087 in decimal (4×256 + 3×16 +
        /// 15), which matches the method name. The ?? operator reads Cache[0x43f] once. If that
        /// value is non-null it is returned and DecodeString is not called at all. Only a null slot
        /// leads to DecodeString(0x43f, 0x59C4, 0x19).
        /// </summary>
        public static string GetString1087()
        {
            // An empty string in the slot counts as present, because ?? tests only for null. A
            // cached empty value is therefore returned as it is, and DecodeString is not called.
            return Cache[0x43f] ?? DecodeString(0x43f, 0x59C4, 0x19);
        }

        /// <summary>
        /// The second argument follows from the previous entry: 0x59C4 plus the previous third
        /// argument, 0x19 (25), gives 0x59DD. The two ranges meet with no gap and no overlap.
        /// </summary>
        public static string GetString1088()
        {
            // This method never writes to Cache. Whether a later call skips DecodeString depends
            // on whether slot 0x440 has become non-null by then.
            return Cache[0x440] ?? DecodeString(0x440, 0x59DD, 0x19);
        }

        /// <summary>
        /// The step is 25 again: 0x59DD + 0x19 = 0x59F6. Entries 1087 through 1103 all pass 0x19 as
        /// their third argument, so their second arguments climb by 0x19 each time.
        /// </summary>
        public static string GetString1089()
        {
            return Cache[0x441] ?? DecodeString(0x441, 0x59F6, 0x19);
        }

        /// <summary>
        /// Nothing here locks around the null check and the fallback. Two threads that both find
        /// slot 0x442 null can each reach DecodeString with the same three arguments.
        /// </summary>
        public static string GetString1090()
        {
            return Cache[0x442] ?? DecodeString(0x442, 0x5A0F, 0x19);
        }

        public static string GetString1091()
        {
            return Cache[0x443] ?? DecodeString(0x443, 0x5A28, 0x19);
        }

        public static string GetString1092()
        {
            return Cache[0x444] ?? DecodeString(0x444, 0x5A41, 0x19);
        }

        /// <summary>
        /// Slot 0x445 is 1093, and 0x5A41 + 0x19 = 0x5A5A. This accessor continues the run of equal
        /// 25-wide steps.
        /// </summary>
        public static string GetString1093()
        {
            return Cache[0x445] ?? DecodeString(0x445, 0x5A5A, 0x19);
        }

        public static string GetString1094()
        {
            return Cache[0x446] ?? DecodeString(0x446, 0x5A73, 0x19);
        }

        public static string GetString1095()
        {
            return Cache[0x447] ?? DecodeString(0x447, 0x5A8C, 0x19);
        }

        /// <summary>
        /// Slot 0x448 is 1096, so the slot for any GetString name here is that number converted to
        /// hex. A maintainer who adds an entry after 1390 would continue with 0x56f.
        /// </summary>
        public static string GetString1096()
        {
            return Cache[0x448] ?? DecodeString(0x448, 0x5AA5, 0x19);
        }

        public static string GetString1097()
        {
            return Cache[0x449] ?? DecodeString(0x449, 0x5ABE, 0x19);
        }

        public static string GetString1098()
        {
            return Cache[0x44a] ?? DecodeString(0x44a, 0x5AD7, 0x19);
        }

        public static string GetString1099()
        {
            return Cache[0x44b] ?? DecodeString(0x44b, 0x5AF0, 0x19);
        }

        /// <summary>
        /// Slot 0x44c is 1100 (4×256 + 4×16 + 12). Its second argument, 0x5B09, is 0x5AF0 + 0x19,
        /// which continues the sequence that began at 0x59C4.
        /// </summary>
        public static string GetString1100()
        {
            return Cache[0x44c] ?? DecodeString(0x44c, 0x5B09, 0x19);
        }

        public static string GetString1101()
        {
            return Cache[0x44d] ?? DecodeString(0x44d, 0x5B22, 0x19);
        }

        public static string GetString1102()
        {
            return Cache[0x44e] ?? DecodeString(0x44e, 0x5B3B, 0x19);
        }

        /// <summary>
        /// This is the last entry with a 25-wide step. Its range ends at 0x5B54 + 0x19 = 0x5B6D,
        /// which is exactly the second argument GetString1104 passes.
        /// </summary>
        public static string GetString1103()
        {
            return Cache[0x44f] ?? DecodeString(0x44f, 0x5B54, 0x19);
        }

        /// <summary>
        /// The step widens to 0x90 (144). Adding it to 0x5B6D gives 0x5BFD, the value GetString1105
        /// starts from.
        /// </summary>
        public static string GetString1104()
        {
            return Cache[0x450] ?? DecodeString(0x450, 0x5B6D, 0x90);
        }

        /// <summary>
        /// Here 0x5BFD + 0x8f (143) = 0x5C8C, the value used by GetString1106. The three steps
        /// 0x90, 0x8f and 0x8e each shrink by one.
        /// </summary>
        public static string GetString1105()
        {
            return Cache[0x451] ?? DecodeString(0x451, 0x5BFD, 0x8f);
        }

        /// <summary>
        /// Here 0x5C8C + 0x8e (142) = 0x5D1A, which GetString1107 passes next. Its own step of 0x1a
        /// (26) then leads to 0x5D34.
        /// </summary>
        public static string GetString1106()
        {
            return Cache[0x452] ?? DecodeString(0x452, 0x5C8C, 0x8e);
        }

        public static string GetString1107()
        {
            return Cache[0x453] ?? DecodeString(0x453, 0x5D1A, 0x1a);
        }

        /// <summary>
        /// This is the widest step in this range: 0x1f3 is 499, and 0x5D34 + 0x1f3 = 0x5F27, the
        /// second argument of GetString1109. Changing this third argument without moving every
        /// later second argument would break the back-to-back layout the following entries keep.
        /// </summary>
        public static string GetString1108()
        {
            return Cache[0x454] ?? DecodeString(0x454, 0x5D34, 0x1f3);
        }

        /// <summary>
        /// From here on the third argument is often written in decimal (14 rather than 0xE). C#
        /// gives both forms the same value, so 0x5F27 + 14 = 0x5F35 still lands on the next entry.
        /// </summary>
        public static string GetString1109()
        {
            return Cache[0x455] ?? DecodeString(0x455, 0x5F27, 14);
        }

        /// <summary>
        /// Here 0x5F35 + 0x1c (28) = 0x5F51, which is the second argument of GetString1111.
        /// </summary>
        public static string GetString1110()
        {
            return Cache[0x456] ?? DecodeString(0x456, 0x5F35, 0x1c);
        }

        public static string GetString1111()
        {
            return Cache[0x457] ?? DecodeString(0x457, 0x5F51, 0x1b);
        }

        public static string GetString1112()
        {
            return Cache[0x458] ?? DecodeString(0x458, 0x5F6C, 0x17);
        }

        public static string GetString1113()
        {
            return Cache[0x459] ?? DecodeString(0x459, 0x5F83, 0x16);
        }

        public static string GetString1114()
        {
            return Cache[0x45a] ?? DecodeString(0x45a, 0x5F99, 0x17);
        }

        /// <summary>
        /// The step is 0x11 (17), the same as in GetString1116, so the second arguments go 0x5FB0,
        /// then 0x5FC1, then 0x5FD2.
        /// </summary>
        public static string GetString1115()
        {
            return Cache[0x45b] ?? DecodeString(0x45b, 0x5FB0, 0x11);
        }

        public static string GetString1116()
        {
            return Cache[0x45c] ?? DecodeString(0x45c, 0x5FC1, 0x11);
        }

        public static string GetString1117()
        {
            return Cache[0x45d] ?? DecodeString(0x45d, 0x5FD2, 0x1b);
        }

        public static string GetString1118()
        {
            return Cache[0x45e] ?? DecodeString(0x45e, 0x5FED, 0x1d);
        }

        /// <summary>
        /// Here 0x5FED + 0x1d (29) = 0x600A. The second argument crosses 0x6000 at this point, and
        /// the call keeps the same form.
        /// </summary>
        public static string GetString1119()
        {
            return Cache[0x45f] ?? DecodeString(0x45f, 0x600A, 0x19);
        }

        public static string GetString1120()
        {
            return Cache[0x460] ?? DecodeString(0x460, 0x6023, 0x16);
        }

        public static string GetString1121()
        {
            return Cache[0x461] ?? DecodeString(0x461, 0x6039, 0x13);
        }

        /// <summary>
        /// Slot 0x462 is 1122, and its second argument 0x604C is 0x6039 + 0x13 (19) from
        /// GetString1121.
        /// </summary>
        public static string GetString1122()
        {
            return Cache[0x462] ?? DecodeString(0x462, 0x604C, 12);
        }

        public static string GetString1123()
        {
            return Cache[0x463] ?? DecodeString(0x463, 0x6058, 11);
        }

        public static string GetString1124()
        {
            return Cache[0x464] ?? DecodeString(0x464, 0x6063, 8);
        }

        /// <summary>
        /// A step of 6 takes 0x606B to 0x6071. The steps in this area drop below ten, so the ranges
        /// sit close together.
        /// </summary>
        public static string GetString1125()
        {
            return Cache[0x465] ?? DecodeString(0x465, 0x606B, 6);
        }

        public static string GetString1126()
        {
            return Cache[0x466] ?? DecodeString(0x466, 0x6071, 8);
        }

        public static string GetString1127()
        {
            return Cache[0x467] ?? DecodeString(0x467, 0x6079, 7);
        }

        public static string GetString1128()
        {
            return Cache[0x468] ?? DecodeString(0x468, 0x6080, 14);
        }

        /// <summary>
        /// This is the first of three steps of 16 in a row: 0x608E, 0x609E and 0x60AE, ending at
        /// 0x60BE for GetString1132.
        /// </summary>
        public static string GetString1129()
        {
            return Cache[0x469] ?? DecodeString(0x469, 0x608E, 16);
        }

        public static string GetString1130()
        {
            return Cache[0x46a] ?? DecodeString(0x46a, 0x609E, 16);
        }

        public static string GetString1131()
        {
            return Cache[0x46b] ?? DecodeString(0x46b, 0x60AE, 16);
        }

        /// <summary>
        /// A step of 4 gives 0x60BE + 4 = 0x60C2, which is where GetString1133 starts.
        /// </summary>
        public static string GetString1132()
        {
            return Cache[0x46c] ?? DecodeString(0x46c, 0x60BE, 4);
        }

        public static string GetString1133()
        {
            return Cache[0x46d] ?? DecodeString(0x46d, 0x60C2, 10);
        }

        public static string GetString1134()
        {
            return Cache[0x46e] ?? DecodeString(0x46e, 0x60CC, 11);
        }

        public static string GetString1135()
        {
            return Cache[0x46f] ?? DecodeString(0x46f, 0x60D7, 8);
        }

        public static string GetString1136()
        {
            return Cache[0x470] ?? DecodeString(0x470, 0x60DF, 4);
        }

        public static string GetString1137()
        {
            return Cache[0x471] ?? DecodeString(0x471, 0x60E3, 10);
        }

        public static string GetString1138()
        {
            return Cache[0x472] ?? DecodeString(0x472, 0x60ED, 14);
        }

        public static string GetString1139()
        {
            return Cache[0x473] ?? DecodeString(0x473, 0x60FB, 5);
        }

        /// <summary>
        /// Slot 0x474 is 1140. Here 0x6100 comes from 0x60FB + 5, and adding 17 (0x11) gives 0x6111
        /// for the next entry.
        /// </summary>
        public static string GetString1140()
        {
            return Cache[0x474] ?? DecodeString(0x474, 0x6100, 17);
        }

        public static string GetString1141()
        {
            return Cache[0x475] ?? DecodeString(0x475, 0x6111, 6);
        }

        public static string GetString1142()
        {
            return Cache[0x476] ?? DecodeString(0x476, 0x6117, 10);
        }

        public static string GetString1143()
        {
            return Cache[0x477] ?? DecodeString(0x477, 0x6121, 10);
        }

        public static string GetString1144()
        {
            return Cache[0x478] ?? DecodeString(0x478, 0x612B, 10);
        }

        public static string GetString1145()
        {
            return Cache[0x479] ?? DecodeString(0x479, 0x6135, 8);
        }

        public static string GetString1146()
        {
            return Cache[0x47a] ?? DecodeString(0x47a, 0x613D, 13);
        }

        public static string GetString1147()
        {
            return Cache[0x47b] ?? DecodeString(0x47b, 0x614A, 5);
        }

        public static string GetString1148()
        {
            return Cache[0x47c] ?? DecodeString(0x47c, 0x614F, 4);
        }

        public static string GetString1149()
        {
            return Cache[0x47d] ?? DecodeString(0x47d, 0x6153, 5);
        }

        /// <summary>
        /// One of the smallest steps, 3: 0x6158 + 3 = 0x615B. The 0x6158 itself is 0x6153 + 5 from
        /// GetString1149.
        /// </summary>
        public static string GetString1150()
        {
            return Cache[0x47e] ?? DecodeString(0x47e, 0x6158, 3);
        }

        /// <summary>
        /// This starts three steps of 4 in a row. From 0x615B they reach 0x615F, 0x6163 and then
        /// 0x6167, where GetString1154 begins.
        /// </summary>
        public static string GetString1151()
        {
            return Cache[0x47f] ?? DecodeString(0x47f, 0x615B, 4);
        }

        public static string GetString1152()
        {
            return Cache[0x480] ?? DecodeString(0x480, 0x615F, 4);
        }

        public static string GetString1153()
        {
            return Cache[0x481] ?? DecodeString(0x481, 0x6163, 4);
        }

        public static string GetString1154()
        {
            return Cache[0x482] ?? DecodeString(0x482, 0x6167, 3);
        }

        public static string GetString1155()
        {
            return Cache[0x483] ?? DecodeString(0x483, 0x616A, 9);
        }

        /// <summary>
        /// A step of 176 is 0xB0, so 0x6173 + 0xB0 = 0x6223 for GetString1157. The 0x6173 is 0x616A
        /// + 9.
        /// </summary>
        public static string GetString1156()
        {
            return Cache[0x484] ?? DecodeString(0x484, 0x6173, 176);
        }

        public static string GetString1157()
        {
            return Cache[0x485] ?? DecodeString(0x485, 0x6223, 25);
        }

        public static string GetString1158()
        {
            return Cache[0x486] ?? DecodeString(0x486, 0x623C, 21);
        }

        public static string GetString1159()
        {
            return Cache[0x487] ?? DecodeString(0x487, 0x6251, 21);
        }

        public static string GetString1160()
        {
            return Cache[0x488] ?? DecodeString(0x488, 0x6266, 16);
        }

        public static string GetString1161()
        {
            return Cache[0x489] ?? DecodeString(0x489, 0x6276, 12);
        }

        public static string GetString1162()
        {
            return Cache[0x48a] ?? DecodeString(0x48a, 0x6282, 13);
        }

        public static string GetString1163()
        {
            return Cache[0x48b] ?? DecodeString(0x48b, 0x628F, 7);
        }

        public static string GetString1164()
        {
            return Cache[0x48c] ?? DecodeString(0x48c, 0x6296, 32);
        }

        public static string GetString1165()
        {
            return Cache[0x48d] ?? DecodeString(0x48d, 0x62B6, 8);
        }

        /// <summary>
        /// A step of 66 is 0x42, so 0x62BE + 0x42 = 0x6300, a round value that GetString1167 passes
        /// next.
        /// </summary>
        public static string GetString1166()
        {
            return Cache[0x48e] ?? DecodeString(0x48e, 0x62BE, 66);
        }

        public static string GetString1167()
        {
            return Cache[0x48f] ?? DecodeString(0x48f, 0x6300, 10);
        }

        /// <summary>
        /// A step of 52 is 0x34, so 0x630A + 0x34 = 0x633E. The 0x630A is 0x6300 + 10 from the
        /// entry before.
        /// </summary>
        public static string GetString1168()
        {
            return Cache[0x490] ?? DecodeString(0x490, 0x630A, 52);
        }

        public static string GetString1169()
        {
            return Cache[0x491] ?? DecodeString(0x491, 0x633E, 4);
        }

        public static string GetString1170()
        {
            return Cache[0x492] ?? DecodeString(0x492, 0x6342, 6);
        }

        public static string GetString1171()
        {
            return Cache[0x493] ?? DecodeString(0x493, 0x6348, 7);
        }

        public static string GetString1172()
        {
            return Cache[0x494] ?? DecodeString(0x494, 0x634F, 10);
        }

        public static string GetString1173()
        {
            return Cache[0x495] ?? DecodeString(0x495, 0x6359, 19);
        }

        public static string GetString1174()
        {
            return Cache[0x496] ?? DecodeString(0x496, 0x636C, 20);
        }

        public static string GetString1175()
        {
            return Cache[0x497] ?? DecodeString(0x497, 0x6380, 65);
        }

        public static string GetString1176()
        {
            return Cache[0x498] ?? DecodeString(0x498, 0x63C1, 37);
        }

        public static string GetString1177()
        {
            return Cache[0x499] ?? DecodeString(0x499, 0x63E6, 16);
        }

        public static string GetString1178()
        {
            return Cache[0x49a] ?? DecodeString(0x49a, 0x63F6, 27);
        }

        /// <summary>
        /// A step of 2 takes 0x6411 to 0x6413. The 0x6411 is 0x63F6 + 27 (0x1B) from GetString1178.
        /// </summary>
        public static string GetString1179()
        {
            return Cache[0x49b] ?? DecodeString(0x49b, 0x6411, 2);
        }

        /// <summary>
        /// A step of 65 is 0x41, so 0x6413 + 0x41 = 0x6454, which GetString1181 uses.
        /// </summary>
        public static string GetString1180()
        {
            return Cache[0x49c] ?? DecodeString(0x49c, 0x6413, 65);
        }

        public static string GetString1181()
        {
            return Cache[0x49d] ?? DecodeString(0x49d, 0x6454, 16);
        }

        public static string GetString1182()
        {
            return Cache[0x49e] ?? DecodeString(0x49e, 0x6464, 60);
        }

        /// <summary>
        /// A step of 77 is 0x4D, so 0x64A0 + 0x4D = 0x64ED. The 0x64A0 is 0x6464 + 60 (0x3C).
        /// </summary>
        public static string GetString1183()
        {
            return Cache[0x49f] ?? DecodeString(0x49f, 0x64A0, 77);
        }

        public static string GetString1184()
        {
            return Cache[0x4a0] ?? DecodeString(0x4a0, 0x64ED, 41);
        }

        public static string GetString1185()
        {
            return Cache[0x4a1] ?? DecodeString(0x4a1, 0x6516, 45);
        }

        public static string GetString1186()
        {
            return Cache[0x4a2] ?? DecodeString(0x4a2, 0x6543, 32);
        }

        public static string GetString1187()
        {
            return Cache[0x4a3] ?? DecodeString(0x4a3, 0x6563, 40);
        }

        public static string GetString1188()
        {
            return Cache[0x4a4] ?? DecodeString(0x4a4, 0x658B, 37);
        }

        public static string GetString1189()
        {
            return Cache[0x4a5] ?? DecodeString(0x4a5, 0x65B0, 42);
        }

        public static string GetString1190()
        {
            return Cache[0x4a6] ?? DecodeString(0x4a6, 0x65DA, 44);
        }

        public static string GetString1191()
        {
            return Cache[0x4a7] ?? DecodeString(0x4a7, 0x6606, 49);
        }

        public static string GetString1192()
        {
            return Cache[0x4a8] ?? DecodeString(0x4a8, 0x6637, 37);
        }

        public static string GetString1193()
        {
            return Cache[0x4a9] ?? DecodeString(0x4a9, 0x665C, 46);
        }

        public static string GetString1194()
        {
            return Cache[0x4aa] ?? DecodeString(0x4aa, 0x668A, 32);
        }

        public static string GetString1195()
        {
            return Cache[0x4ab] ?? DecodeString(0x4ab, 0x66AA, 65);
        }

        public static string GetString1196()
        {
            return Cache[0x4ac] ?? DecodeString(0x4ac, 0x66EB, 30);
        }

        public static string GetString1197()
        {
            return Cache[0x4ad] ?? DecodeString(0x4ad, 0x6709, 37);
        }

        public static string GetString1198()
        {
            return Cache[0x4ae] ?? DecodeString(0x4ae, 0x672E, 47);
        }

        public static string GetString1199()
        {
            return Cache[0x4af] ?? DecodeString(0x4af, 0x675D, 40);
        }

        /// <summary>
        /// Slot 0x4b0 is exactly 1200. The 0x6785 here is 0x675D + 40 (0x28), and adding 27 gives
        /// 0x67A0 for GetString1201.
        /// </summary>
        public static string GetString1200()
        {
            return Cache[0x4b0] ?? DecodeString(0x4b0, 0x6785, 27);
        }

        public static string GetString1201()
        {
            return Cache[0x4b1] ?? DecodeString(0x4b1, 0x67A0, 26);
        }

        public static string GetString1202()
        {
            return Cache[0x4b2] ?? DecodeString(0x4b2, 0x67BA, 47);
        }

        public static string GetString1203()
        {
            return Cache[0x4b3] ?? DecodeString(0x4b3, 0x67E9, 64);
        }

        /// <summary>
        /// A step of 86 is 0x56, so 0x6829 + 0x56 = 0x687F. The 0x6829 is 0x67E9 + 64 (0x40) from
        /// GetString1203.
        /// </summary>
        public static string GetString1204()
        {
            return Cache[0x4b4] ?? DecodeString(0x4b4, 0x6829, 86);
        }

        public static string GetString1205()
        {
            return Cache[0x4b5] ?? DecodeString(0x4b5, 0x687F, 50);
        }

        /// <summary>
        /// The steps here alternate between 34 and 50. A step of 34 (0x22) takes 0x68B1 to 0x68D3,
        /// a step of 50 (0x32) takes that to 0x6905, then 0x6927, then 0x6959.
        /// </summary>
        public static string GetString1206()
        {
            return Cache[0x4b6] ?? DecodeString(0x4b6, 0x68B1, 34);
        }

        public static string GetString1207()
        {
            return Cache[0x4b7] ?? DecodeString(0x4b7, 0x68D3, 50);
        }

        public static string GetString1208()
        {
            return Cache[0x4b8] ?? DecodeString(0x4b8, 0x6905, 34);
        }

        /// <summary>
        /// This is the last of the alternating run. Here 0x6927 + 50 = 0x6959, which GetString1210
        /// passes.
        /// </summary>
        public static string GetString1209()
        {
            return Cache[0x4b9] ?? DecodeString(0x4b9, 0x6927, 50);
        }

        public static string GetString1210()
        {
            return Cache[0x4ba] ?? DecodeString(0x4ba, 0x6959, 32);
        }

        public static string GetString1211()
        {
            return Cache[0x4bb] ?? DecodeString(0x4bb, 0x6979, 10);
        }

        public static string GetString1212()
        {
            return Cache[0x4bc] ?? DecodeString(0x4bc, 0x6983, 19);
        }

        public static string GetString1213()
        {
            return Cache[0x4bd] ?? DecodeString(0x4bd, 0x6996, 26);
        }

        public static string GetString1214()
        {
            return Cache[0x4be] ?? DecodeString(0x4be, 0x69B0, 25);
        }

        public static string GetString1215()
        {
            return Cache[0x4bf] ?? DecodeString(0x4bf, 0x69C9, 41);
        }

        public static string GetString1216()
        {
            return Cache[0x4c0] ?? DecodeString(0x4c0, 0x69F2, 34);
        }

        public static string GetString1217()
        {
            return Cache[0x4c1] ?? DecodeString(0x4c1, 0x6A14, 20);
        }

        public static string GetString1218()
        {
            return Cache[0x4c2] ?? DecodeString(0x4c2, 0x6A28, 24);
        }

        /// <summary>
        /// A step of 102 is 0x66, so 0x6A40 + 0x66 = 0x6AA6. The 0x6A40 is 0x6A28 + 24 (0x18).
        /// </summary>
        public static string GetString1219()
        {
            return Cache[0x4c3] ?? DecodeString(0x4c3, 0x6A40, 102);
        }

        public static string GetString1220()
        {
            return Cache[0x4c4] ?? DecodeString(0x4c4, 0x6AA6, 72);
        }

        /// <summary>
        /// A step of 83 is 0x53, so 0x6AEE + 0x53 = 0x6B41. The 0x6AEE is 0x6AA6 + 72 (0x48) from
        /// GetString1220.
        /// </summary>
        public static string GetString1221()
        {
            return Cache[0x4c5] ?? DecodeString(0x4c5, 0x6AEE, 83);
        }

        public static string GetString1222()
        {
            return Cache[0x4c6] ?? DecodeString(0x4c6, 0x6B41, 50);
        }

        public static string GetString1223()
        {
            return Cache[0x4c7] ?? DecodeString(0x4c7, 0x6B73, 15);
        }

        public static string GetString1224()
        {
            return Cache[0x4c8] ?? DecodeString(0x4c8, 0x6B82, 15);
        }

        public static string GetString1225()
        {
            return Cache[0x4c9] ?? DecodeString(0x4c9, 0x6B91, 31);
        }

        public static string GetString1226()
        {
            return Cache[0x4ca] ?? DecodeString(0x4ca, 0x6BB0, 13);
        }

        public static string GetString1227()
        {
            return Cache[0x4cb] ?? DecodeString(0x4cb, 0x6BBD, 12);
        }

        public static string GetString1228()
        {
            return Cache[0x4cc] ?? DecodeString(0x4cc, 0x6BC9, 5);
        }

        /// <summary>
        /// A step of 2 takes 0x6BCE to 0x6BD0, the value GetString1230 passes.
        /// </summary>
        public static string GetString1229()
        {
            return Cache[0x4cd] ?? DecodeString(0x4cd, 0x6BCE, 2);
        }

        public static string GetString1230()
        {
            return Cache[0x4ce] ?? DecodeString(0x4ce, 0x6BD0, 7);
        }

        public static string GetString1231()
        {
            return Cache[0x4cf] ?? DecodeString(0x4cf, 0x6BD7, 11);
        }

        public static string GetString1232()
        {
            return Cache[0x4d0] ?? DecodeString(0x4d0, 0x6BE2, 24);
        }

        public static string GetString1233()
        {
            return Cache[0x4d1] ?? DecodeString(0x4d1, 0x6BFA, 15);
        }

        public static string GetString1234()
        {
            return Cache[0x4d2] ?? DecodeString(0x4d2, 0x6C09, 18);
        }

        public static string GetString1235()
        {
            return Cache[0x4d3] ?? DecodeString(0x4d3, 0x6C1B, 11);
        }

        public static string GetString1236()
        {
            return Cache[0x4d4] ?? DecodeString(0x4d4, 0x6C26, 26);
        }

        public static string GetString1237()
        {
            return Cache[0x4d5] ?? DecodeString(0x4d5, 0x6C40, 14);
        }

        public static string GetString1238()
        {
            return Cache[0x4d6] ?? DecodeString(0x4d6, 0x6C4E, 16);
        }

        public static string GetString1239()
        {
            return Cache[0x4d7] ?? DecodeString(0x4d7, 0x6C5E, 31);
        }

        public static string GetString1240()
        {
            return Cache[0x4d8] ?? DecodeString(0x4d8, 0x6C7D, 14);
        }

        public static string GetString1241()
        {
            return Cache[0x4d9] ?? DecodeString(0x4d9, 0x6C8B, 21);
        }

        public static string GetString1242()
        {
            return Cache[0x4da] ?? DecodeString(0x4da, 0x6CA0, 22);
        }

        public static string GetString1243()
        {
            return Cache[0x4db] ?? DecodeString(0x4db, 0x6CB6, 9);
        }

        public static string GetString1244()
        {
            return Cache[0x4dc] ?? DecodeString(0x4dc, 0x6CBF, 17);
        }

        public static string GetString1245()
        {
            return Cache[0x4dd] ?? DecodeString(0x4dd, 0x6CD0, 9);
        }

        public static string GetString1246()
        {
            return Cache[0x4de] ?? DecodeString(0x4de, 0x6CD9, 4);
        }

        public static string GetString1247()
        {
            return Cache[0x4df] ?? DecodeString(0x4df, 0x6CDD, 18);
        }

        public static string GetString1248()
        {
            return Cache[0x4e0] ?? DecodeString(0x4e0, 0x6CEF, 18);
        }

        public static string GetString1249()
        {
            return Cache[0x4e1] ?? DecodeString(0x4e1, 0x6D01, 9);
        }

        /// <summary>
        /// A step of 3 takes 0x6D0A to 0x6D0D. The 0x6D0A is 0x6D01 + 9 from GetString1249.
        /// </summary>
        public static string GetString1250()
        {
            return Cache[0x4e2] ?? DecodeString(0x4e2, 0x6D0A, 3);
        }

        public static string GetString1251()
        {
            return Cache[0x4e3] ?? DecodeString(0x4e3, 0x6D0D, 14);
        }

        public static string GetString1252()
        {
            return Cache[0x4e4] ?? DecodeString(0x4e4, 0x6D1B, 15);
        }

        public static string GetString1253()
        {
            return Cache[0x4e5] ?? DecodeString(0x4e5, 0x6D2A, 17);
        }

        public static string GetString1254()
        {
            return Cache[0x4e6] ?? DecodeString(0x4e6, 0x6D3B, 24);
        }

        public static string GetString1255()
        {
            return Cache[0x4e7] ?? DecodeString(0x4e7, 0x6D53, 20);
        }

        public static string GetString1256()
        {
            return Cache[0x4e8] ?? DecodeString(0x4e8, 0x6D67, 14);
        }

        public static string GetString1257()
        {
            return Cache[0x4e9] ?? DecodeString(0x4e9, 0x6D75, 9);
        }

        public static string GetString1258()
        {
            return Cache[0x4ea] ?? DecodeString(0x4ea, 0x6D7E, 17);
        }

        public static string GetString1259()
        {
            return Cache[0x4eb] ?? DecodeString(0x4eb, 0x6D8F, 26);
        }

        public static string GetString1260()
        {
            return Cache[0x4ec] ?? DecodeString(0x4ec, 0x6DA9, 21);
        }

        public static string GetString1261()
        {
            return Cache[0x4ed] ?? DecodeString(0x4ed, 0x6DBE, 20);
        }

        public static string GetString1262()
        {
            return Cache[0x4ee] ?? DecodeString(0x4ee, 0x6DD2, 21);
        }

        public static string GetString1263()
        {
            return Cache[0x4ef] ?? DecodeString(0x4ef, 0x6DE7, 7);
        }

        public static string GetString1264()
        {
            return Cache[0x4f0] ?? DecodeString(0x4f0, 0x6DEE, 10);
        }

        /// <summary>
        /// A step of 40 is 0x28, so 0x6DF8 + 0x28 = 0x6E20. The 0x6DF8 is 0x6DEE + 10.
        /// </summary>
        public static string GetString1265()
        {
            return Cache[0x4f1] ?? DecodeString(0x4f1, 0x6DF8, 40);
        }

        public static string GetString1266()
        {
            return Cache[0x4f2] ?? DecodeString(0x4f2, 0x6E20, 17);
        }

        public static string GetString1267()
        {
            return Cache[0x4f3] ?? DecodeString(0x4f3, 0x6E31, 37);
        }

        public static string GetString1268()
        {
            return Cache[0x4f4] ?? DecodeString(0x4f4, 0x6E56, 5);
        }

        public static string GetString1269()
        {
            return Cache[0x4f5] ?? DecodeString(0x4f5, 0x6E5B, 6);
        }

        public static string GetString1270()
        {
            return Cache[0x4f6] ?? DecodeString(0x4f6, 0x6E61, 7);
        }

        public static string GetString1271()
        {
            return Cache[0x4f7] ?? DecodeString(0x4f7, 0x6E68, 5);
        }

        public static string GetString1272()
        {
            return Cache[0x4f8] ?? DecodeString(0x4f8, 0x6E6D, 10);
        }

        public static string GetString1273()
        {
            return Cache[0x4f9] ?? DecodeString(0x4f9, 0x6E77, 12);
        }

        public static string GetString1274()
        {
            return Cache[0x4fa] ?? DecodeString(0x4fa, 0x6E83, 20);
        }

        public static string GetString1275()
        {
            return Cache[0x4fb] ?? DecodeString(0x4fb, 0x6E97, 12);
        }

        public static string GetString1276()
        {
            return Cache[0x4fc] ?? DecodeString(0x4fc, 0x6EA3, 28);
        }

        public static string GetString1277()
        {
            return Cache[0x4fd] ?? DecodeString(0x4fd, 0x6EBF, 13);
        }

        public static string GetString1278()
        {
            return Cache[0x4fe] ?? DecodeString(0x4fe, 0x6ECC, 14);
        }

        /// <summary>
        /// Slot 0x4ff is 1279, and 0x6ECC + 14 = 0x6EDA for this entry. A step of 2 then gives
        /// 0x6EDC.
        /// </summary>
        public static string GetString1279()
        {
            return Cache[0x4ff] ?? DecodeString(0x4ff, 0x6EDA, 2);
        }

        /// <summary>
        /// Slot 0x500 is 1280 (5×256), so the slot index crosses into 0x5xx here. The second
        /// argument 0x6EDC carries on from GetString1279.
        /// </summary>
        public static string GetString1280()
        {
            return Cache[0x500] ?? DecodeString(0x500, 0x6EDC, 11);
        }

        public static string GetString1281()
        {
            return Cache[0x501] ?? DecodeString(0x501, 0x6EE7, 9);
        }

        public static string GetString1282()
        {
            return Cache[0x502] ?? DecodeString(0x502, 0x6EF0, 7);
        }

        public static string GetString1283()
        {
            return Cache[0x503] ?? DecodeString(0x503, 0x6EF7, 11);
        }

        public static string GetString1284()
        {
            return Cache[0x504] ?? DecodeString(0x504, 0x6F02, 14);
        }

        public static string GetString1285()
        {
            return Cache[0x505] ?? DecodeString(0x505, 0x6F10, 5);
        }

        public static string GetString1286()
        {
            return Cache[0x506] ?? DecodeString(0x506, 0x6F15, 11);
        }

        public static string GetString1287()
        {
            return Cache[0x507] ?? DecodeString(0x507, 0x6F20, 21);
        }

        public static string GetString1288()
        {
            return Cache[0x508] ?? DecodeString(0x508, 0x6F35, 19);
        }

        public static string GetString1289()
        {
            return Cache[0x509] ?? DecodeString(0x509, 0x6F48, 11);
        }

        public static string GetString1290()
        {
            return Cache[0x50a] ?? DecodeString(0x50a, 0x6F53, 7);
        }

        public static string GetString1291()
        {
            return Cache[0x50b] ?? DecodeString(0x50b, 0x6F5A, 4);
        }

        public static string GetString1292()
        {
            return Cache[0x50c] ?? DecodeString(0x50c, 0x6F5E, 19);
        }

        public static string GetString1293()
        {
            return Cache[0x50d] ?? DecodeString(0x50d, 0x6F71, 7);
        }

        public static string GetString1294()
        {
            return Cache[0x50e] ?? DecodeString(0x50e, 0x6F78, 7);
        }

        public static string GetString1295()
        {
            return Cache[0x50f] ?? DecodeString(0x50f, 0x6F7F, 8);
        }

        public static string GetString1296()
        {
            return Cache[0x510] ?? DecodeString(0x510, 0x6F87, 12);
        }

        public static string GetString1297()
        {
            return Cache[0x511] ?? DecodeString(0x511, 0x6F93, 12);
        }

        public static string GetString1298()
        {
            return Cache[0x512] ?? DecodeString(0x512, 0x6F9F, 10);
        }

        public static string GetString1299()
        {
            return Cache[0x513] ?? DecodeString(0x513, 0x6FA9, 13);
        }

        /// <summary>
        /// Slot 0x514 is 1300 (1280 + 20). Here 0x6FA9 + 13 = 0x6FB6, and adding another 13 gives
        /// 0x6FC3 for GetString1301.
        /// </summary>
        public static string GetString1300()
        {
            return Cache[0x514] ?? DecodeString(0x514, 0x6FB6, 13);
        }

        /// <summary>
        /// A step of 3 takes 0x6FC3 to 0x6FC6.
        /// </summary>
        public static string GetString1301()
        {
            return Cache[0x515] ?? DecodeString(0x515, 0x6FC3, 3);
        }

        public static string GetString1302()
        {
            return Cache[0x516] ?? DecodeString(0x516, 0x6FC6, 13);
        }

        public static string GetString1303()
        {
            return Cache[0x517] ?? DecodeString(0x517, 0x6FD3, 7);
        }

        public static string GetString1304()
        {
            return Cache[0x518] ?? DecodeString(0x518, 0x6FDA, 7);
        }

        public static string GetString1305()
        {
            return Cache[0x519] ?? DecodeString(0x519, 0x6FE1, 5);
        }

        public static string GetString1306()
        {
            return Cache[0x51a] ?? DecodeString(0x51a, 0x6FE6, 17);
        }

        public static string GetString1307()
        {
            return Cache[0x51b] ?? DecodeString(0x51b, 0x6FF7, 21);
        }

        public static string GetString1308()
        {
            return Cache[0x51c] ?? DecodeString(0x51c, 0x700C, 15);
        }

        /// <summary>
        /// This starts three steps of 19 (0x13) in a row: 0x701B to 0x702E, then to 0x7041, then to
        /// 0x7054 for GetString1312.
        /// </summary>
        public static string GetString1309()
        {
            return Cache[0x51d] ?? DecodeString(0x51d, 0x701B, 19);
        }

        public static string GetString1310()
        {
            return Cache[0x51e] ?? DecodeString(0x51e, 0x702E, 19);
        }

        public static string GetString1311()
        {
            return Cache[0x51f] ?? DecodeString(0x51f, 0x7041, 19);
        }

        public static string GetString1312()
        {
            return Cache[0x520] ?? DecodeString(0x520, 0x7054, 8);
        }

        public static string GetString1313()
        {
            return Cache[0x521] ?? DecodeString(0x521, 0x705C, 16);
        }

        /// <summary>
        /// A step of 118 is 0x76, so 0x706C + 0x76 = 0x70E2. The 0x706C is 0x705C + 16.
        /// </summary>
        public static string GetString1314()
        {
            return Cache[0x522] ?? DecodeString(0x522, 0x706C, 118);
        }

        public static string GetString1315()
        {
            return Cache[0x523] ?? DecodeString(0x523, 0x70E2, 16);
        }

        public static string GetString1316()
        {
            return Cache[0x524] ?? DecodeString(0x524, 0x70F2, 9);
        }

        public static string GetString1317()
        {
            return Cache[0x525] ?? DecodeString(0x525, 0x70FB, 9);
        }

        public static string GetString1318()
        {
            return Cache[0x526] ?? DecodeString(0x526, 0x7104, 17);
        }

        public static string GetString1319()
        {
            return Cache[0x527] ?? DecodeString(0x527, 0x7115, 15);
        }

        public static string GetString1320()
        {
            return Cache[0x528] ?? DecodeString(0x528, 0x7124, 48);
        }

        public static string GetString1321()
        {
            return Cache[0x529] ?? DecodeString(0x529, 0x7154, 21);
        }

        /// <summary>
        /// A step of 70 is 0x46, so 0x7169 + 0x46 = 0x71AF. The 0x7169 is 0x7154 + 21 (0x15).
        /// </summary>
        public static string GetString1322()
        {
            return Cache[0x52a] ?? DecodeString(0x52a, 0x7169, 70);
        }

        public static string GetString1323()
        {
            return Cache[0x52b] ?? DecodeString(0x52b, 0x71AF, 15);
        }

        public static string GetString1324()
        {
            return Cache[0x52c] ?? DecodeString(0x52c, 0x71BE, 3);
        }

        public static string GetString1325()
        {
            return Cache[0x52d] ?? DecodeString(0x52d, 0x71C1, 8);
        }

        public static string GetString1326()
        {
            return Cache[0x52e] ?? DecodeString(0x52e, 0x71C9, 6);
        }

        public static string GetString1327()
        {
            return Cache[0x52f] ?? DecodeString(0x52f, 0x71CF, 14);
        }

        public static string GetString1328()
        {
            return Cache[0x530] ?? DecodeString(0x530, 0x71DD, 16);
        }

        public static string GetString1329()
        {
            return Cache[0x531] ?? DecodeString(0x531, 0x71ED, 10);
        }

        public static string GetString1330()
        {
            return Cache[0x532] ?? DecodeString(0x532, 0x71F7, 30);
        }

        public static string GetString1331()
        {
            return Cache[0x533] ?? DecodeString(0x533, 0x7215, 15);
        }

        public static string GetString1332()
        {
            return Cache[0x534] ?? DecodeString(0x534, 0x7224, 23);
        }

        public static string GetString1333()
        {
            return Cache[0x535] ?? DecodeString(0x535, 0x723B, 7);
        }

        public static string GetString1334()
        {
            return Cache[0x536] ?? DecodeString(0x536, 0x7242, 6);
        }

        public static string GetString1335()
        {
            return Cache[0x537] ?? DecodeString(0x537, 0x7248, 7);
        }

        public static string GetString1336()
        {
            return Cache[0x538] ?? DecodeString(0x538, 0x724F, 9);
        }

        public static string GetString1337()
        {
            return Cache[0x539] ?? DecodeString(0x539, 0x7258, 20);
        }

        public static string GetString1338()
        {
            return Cache[0x53a] ?? DecodeString(0x53a, 0x726C, 13);
        }

        public static string GetString1339()
        {
            return Cache[0x53b] ?? DecodeString(0x53b, 0x7279, 11);
        }

        public static string GetString1340()
        {
            return Cache[0x53c] ?? DecodeString(0x53c, 0x7284, 49);
        }

        public static string GetString1341()
        {
            return Cache[0x53d] ?? DecodeString(0x53d, 0x72B5, 46);
        }

        /// <summary>
        /// A step of 71 is 0x47, so 0x72E3 + 0x47 = 0x732A. The 0x72E3 is 0x72B5 + 46 (0x2E).
        /// </summary>
        public static string GetString1342()
        {
            return Cache[0x53e] ?? DecodeString(0x53e, 0x72E3, 71);
        }

        public static string GetString1343()
        {
            return Cache[0x53f] ?? DecodeString(0x53f, 0x732A, 6);
        }

        public static string GetString1344()
        {
            return Cache[0x540] ?? DecodeString(0x540, 0x7330, 10);
        }

        public static string GetString1345()
        {
            return Cache[0x541] ?? DecodeString(0x541, 0x733A, 18);
        }

        public static string GetString1346()
        {
            return Cache[0x542] ?? DecodeString(0x542, 0x734C, 12);
        }

        public static string GetString1347()
        {
            return Cache[0x543] ?? DecodeString(0x543, 0x7358, 13);
        }

        public static string GetString1348()
        {
            return Cache[0x544] ?? DecodeString(0x544, 0x7365, 18);
        }

        public static string GetString1349()
        {
            return Cache[0x545] ?? DecodeString(0x545, 0x7377, 4);
        }

        public static string GetString1350()
        {
            return Cache[0x546] ?? DecodeString(0x546, 0x737B, 5);
        }

        public static string GetString1351()
        {
            return Cache[0x547] ?? DecodeString(0x547, 0x7380, 24);
        }

        public static string GetString1352()
        {
            return Cache[0x548] ?? DecodeString(0x548, 0x7398, 27);
        }

        public static string GetString1353()
        {
            return Cache[0x549] ?? DecodeString(0x549, 0x73B3, 6);
        }

        public static string GetString1354()
        {
            return Cache[0x54a] ?? DecodeString(0x54a, 0x73B9, 10);
        }

        public static string GetString1355()
        {
            return Cache[0x54b] ?? DecodeString(0x54b, 0x73C3, 10);
        }

        public static string GetString1356()
        {
            return Cache[0x54c] ?? DecodeString(0x54c, 0x73CD, 15);
        }

        public static string GetString1357()
        {
            return Cache[0x54d] ?? DecodeString(0x54d, 0x73DC, 9);
        }

        public static string GetString1358()
        {
            return Cache[0x54e] ?? DecodeString(0x54e, 0x73E5, 11);
        }

        public static string GetString1359()
        {
            return Cache[0x54f] ?? DecodeString(0x54f, 0x73F0, 13);
        }

        /// <summary>
        /// Slot 0x550 is 1360 (1280 + 80). Here 0x73FD + 19 = 0x7410, which GetString1361 uses.
        /// </summary>
        public static string GetString1360()
        {
            return Cache[0x550] ?? DecodeString(0x550, 0x73FD, 19);
        }

        public static string GetString1361()
        {
            return Cache[0x551] ?? DecodeString(0x551, 0x7410, 9);
        }

        public static string GetString1362()
        {
            return Cache[0x552] ?? DecodeString(0x552, 0x7419, 4);
        }

        public static string GetString1363()
        {
            return Cache[0x553] ?? DecodeString(0x553, 0x741D, 8);
        }

        public static string GetString1364()
        {
            return Cache[0x554] ?? DecodeString(0x554, 0x7425, 11);
        }

        public static string GetString1365()
        {
            return Cache[0x555] ?? DecodeString(0x555, 0x7430, 15);
        }

        public static string GetString1366()
        {
            return Cache[0x556] ?? DecodeString(0x556, 0x743F, 11);
        }

        public static string GetString1367()
        {
            return Cache[0x557] ?? DecodeString(0x557, 0x744A, 15);
        }

        public static string GetString1368()
        {
            return Cache[0x558] ?? DecodeString(0x558, 0x7459, 13);
        }

        public static string GetString1369()
        {
            return Cache[0x559] ?? DecodeString(0x559, 0x7466, 10);
        }

        public static string GetString1370()
        {
            return Cache[0x55a] ?? DecodeString(0x55a, 0x7470, 8);
        }

        public static string GetString1371()
        {
            return Cache[0x55b] ?? DecodeString(0x55b, 0x7478, 10);
        }

        public static string GetString1372()
        {
            return Cache[0x55c] ?? DecodeString(0x55c, 0x7482, 10);
        }

        public static string GetString1373()
        {
            return Cache[0x55d] ?? DecodeString(0x55d, 0x748C, 11);
        }

        public static string GetString1374()
        {
            return Cache[0x55e] ?? DecodeString(0x55e, 0x7497, 11);
        }

        public static string GetString1375()
        {
            return Cache[0x55f] ?? DecodeString(0x55f, 0x74A2, 8);
        }

        public static string GetString1376()
        {
            return Cache[0x560] ?? DecodeString(0x560, 0x74AA, 11);
        }

        public static string GetString1377()
        {
            return Cache[0x561] ?? DecodeString(0x561, 0x74B5, 24);
        }

        public static string GetString1378()
        {
            return Cache[0x562] ?? DecodeString(0x562, 0x74CD, 25);
        }

        public static string GetString1379()
        {
            return Cache[0x563] ?? DecodeString(0x563, 0x74E6, 18);
        }

        public static string GetString1380()
        {
            return Cache[0x564] ?? DecodeString(0x564, 0x74F8, 8);
        }

        /// <summary>
        /// A step of 61 is 0x3D, so 0x7500 + 0x3D = 0x753D. The 0x7500 is 0x74F8 + 8.
        /// </summary>
        public static string GetString1381()
        {
            return Cache[0x565] ?? DecodeString(0x565, 0x7500, 61);
        }

        /// <summary>
        /// A step of 73 is 0x49, so 0x753D + 0x49 = 0x7586, which GetString1383 passes.
        /// </summary>
        public static string GetString1382()
        {
            return Cache[0x566] ?? DecodeString(0x566, 0x753D, 73);
        }

        public static string GetString1383()
        {
            return Cache[0x567] ?? DecodeString(0x567, 0x7586, 28);
        }

        public static string GetString1384()
        {
            return Cache[0x568] ?? DecodeString(0x568, 0x75A2, 47);
        }

        public static string GetString1385()
        {
            return Cache[0x569] ?? DecodeString(0x569, 0x75D1, 28);
        }

        public static string GetString1386()
        {
            return Cache[0x56a] ?? DecodeString(0x56a, 0x75ED, 48);
        }

        public static string GetString1387()
        {
            return Cache[0x56b] ?? DecodeString(0x56b, 0x761D, 65);
        }

        public static string GetString1388()
        {
            return Cache[0x56c] ?? DecodeString(0x56c, 0x765E, 42);
        }

        public static string GetString1389()
        {
            return Cache[0x56d] ?? DecodeString(0x56d, 0x7688, 30);
        }

        /// <summary>
        /// This is the highest accessor here, at slot 0x56e, which is 1390. Its second argument
        /// 0x76A6 is 0x7688 + 30 (0x1E). A step of 53 (0x35) brings its range to 0x76DB, and no
        /// later entry in this range starts from there.
        /// </summary>
        public static string GetString1390()
        {
            return Cache[0x56e] ?? DecodeString(0x56e, 0x76A6, 53);
        }
    }
}
