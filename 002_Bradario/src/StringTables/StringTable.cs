/*
 * Serves a fixed table of text entries, each cut from one shared byte array and decoded as UTF-8
 * the first time it is asked for. Each GetStringN getter checks its own slot in Cache. On a miss
 * it calls DecodeString with its index, a byte offset and a byte length; DecodeString decodes that
 * slice, stores it in the slot and returns it, so later calls return the stored string without
 * reading EncodedData again. The static constructor allocates Cache and fills EncodedData, and the
 * runtime runs it before any getter body executes. Entries lie back to back, each offset being the
 * previous offset plus the previous length, so getters 0 to 363 together read bytes 0 to 8765.
 */
namespace StringTables
{
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal partial class StringTable
    {
        /// <summary>
        /// The single source of bytes for every entry. Getters never take a copy; they pass
        /// DecodeString an offset and a length into this array. The field is not readonly, so other
        /// code in the assembly can replace or overwrite it: entries already in Cache keep their
        /// old text, while entries not yet decoded read the new bytes. It must hold at least 8766
        /// bytes for GetString363 to succeed (offset 8751 plus length 15).
        /// </summary>
        internal static byte[] EncodedData;

        /// <summary>
        /// Holds one slot per entry, using the same index as the getter name. It must have at least
        /// 1391 slots (indices 0..1390), or the higher getters throw IndexOutOfRangeException. A null
        /// slot means "not decoded yet". A reference to a new array empties the table, and every
        /// entry is decoded again on its next use. If this field itself is null, every getter
        /// throws NullReferenceException before decoding.
        /// </summary>
        internal static string[] Cache;

        /// <summary>
        /// The packed texts are not part of the source. EncodedData stands in for them with 30,427
        /// lowercase letters from a fixed seed, so every entry is a different run of letters.
        /// </summary>
        static StringTable()
        {
            // A new array has every slot null, so each getter takes the decode path on its first
            // call and the cached path afterwards.
            Cache = new string[1391];
            // 30,427 bytes is far more than the 8766 the getters here read, so no slice runs past
            // the end of the array.
            EncodedData = new byte[30427];
            // A fixed seed makes the byte sequence depend only on the seed and the runtime's
            // Random algorithm rather than on the clock, so each initialisation under the same
            // runtime produces the same letters.
            System.Random random = new System.Random(0);
            // The loop visits every index from 0 to 30,426, so every byte is written.
            for (int i = 0; i < EncodedData.Length; i++)
            {
                // Next(26) returns 0 to 25, so each byte is 97 ('a') to 122 ('z'). Each byte is
                // single-byte ASCII, so a decoded entry has exactly as many characters as its byte
                // length; GetString0, for example, yields 19 characters from 19 bytes.
                EncodedData[i] = (byte)('a' + random.Next(26));
            }
        }

        /// <summary>
        /// Decodes length bytes starting at offset, writes the result to Cache[index] and returns
        /// it. That write is what lets later calls to the same getter skip decoding. It does not
        /// check whether the slot is already filled, so calling it again replaces the stored string
        /// with a new string holding the same text.
        /// </summary>
        private static string DecodeString(int index, int offset, int length)
        {
            // Encoding.GetString throws ArgumentOutOfRangeException if offset or length is
            // negative or if offset plus length passes the end of the array, and
            // ArgumentNullException if EncodedData is null. In either case the store below never
            // runs, the slot stays null and the next call tries again.
            string value = System.Text.Encoding.UTF8.GetString(EncodedData, offset, length);
            // The store comes after decoding, so a throw leaves the table unchanged. If two
            // threads miss the same slot at the same moment, each one decodes and stores. Both
            // receive equal text, and the slot keeps whichever store lands last.
            Cache[index] = value;
            // Returns the instance it has just stored, so the first caller and later cache hits
            // share one object unless the slot is written again.
            return value;
        }

        /// <summary>
        /// Passes its three arguments unchanged to DecodeString, so it has exactly the same
        /// effects: decode the slice, fill Cache[index] and return the string.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            return DecodeString(index, offset, length);
        }

        public static string GetString0()
        {
            // Entry 0 starts at byte 0 and spans 19 bytes, ending at byte 18. The ?? operator
            // reads the slot first and calls DecodeString only when the slot is null, so a filled
            // slot is returned at once with no decoding or allocation.
            return Cache[0] ?? DecodeString(0, 0, 19);
        }

        public static string GetString1()
        {
            // Offset 19 is entry 0's offset 0 plus its length 19. Every later offset comes from
            // the same sum, so changing one length without shifting all later offsets would make
            // entries overlap or leave gaps.
            return Cache[1] ?? DecodeString(1, 19, 15);
        }

        public static string GetString2()
        {
            return Cache[2] ?? DecodeString(2, 34, 11);
        }

        public static string GetString3()
        {
            return Cache[3] ?? DecodeString(3, 45, 11);
        }

        public static string GetString4()
        {
            return Cache[4] ?? DecodeString(4, 56, 6);
        }

        public static string GetString5()
        {
            // 29 bytes from 62 end at 90, and entry 6 starts at 91.
            return Cache[5] ?? DecodeString(5, 62, 29);
        }

        public static string GetString6()
        {
            return Cache[6] ?? DecodeString(6, 91, 11);
        }

        public static string GetString7()
        {
            // A one-byte entry: byte 102 alone gives a single-character string, and entry 8 starts
            // right after it at 103.
            return Cache[7] ?? DecodeString(7, 102, 1);
        }

        public static string GetString8()
        {
            return Cache[8] ?? DecodeString(8, 103, 12);
        }

        public static string GetString9()
        {
            // 24 bytes from 115 end at 138, so entry 10 begins at 139.
            return Cache[9] ?? DecodeString(9, 115, 24);
        }

        public static string GetString10()
        {
            return Cache[10] ?? DecodeString(10, 139, 4);
        }

        public static string GetString11()
        {
            // Entries 11 and 12 are both 22 bytes long, covering 143 to 164 and 165 to 186. Equal
            // lengths do not mean equal text, because each entry reads different bytes.
            return Cache[11] ?? DecodeString(11, 143, 22);
        }

        public static string GetString12()
        {
            return Cache[12] ?? DecodeString(12, 165, 22);
        }

        public static string GetString13()
        {
            return Cache[13] ?? DecodeString(13, 187, 4);
        }

        public static string GetString14()
        {
            return Cache[14] ?? DecodeString(14, 191, 7);
        }

        public static string GetString15()
        {
            return Cache[15] ?? DecodeString(15, 198, 9);
        }

        public static string GetString16()
        {
            return Cache[16] ?? DecodeString(16, 207, 10);
        }

        public static string GetString17()
        {
            return Cache[17] ?? DecodeString(17, 217, 12);
        }

        public static string GetString18()
        {
            // Entry 18 covers 59 bytes, 229 through 287; 229 + 59 = 288 is where entry 19 begins.
            return Cache[18] ?? DecodeString(18, 229, 59);
        }

        public static string GetString19()
        {
            return Cache[19] ?? DecodeString(19, 288, 5);
        }

        public static string GetString20()
        {
            return Cache[20] ?? DecodeString(20, 293, 30);
        }

        public static string GetString21()
        {
            // 47 bytes from 323 reach 369, so entry 22 starts at 370.
            return Cache[21] ?? DecodeString(21, 323, 47);
        }

        public static string GetString22()
        {
            // 82 bytes from 370 end at 451, and entry 23 picks up at 452.
            return Cache[22] ?? DecodeString(22, 370, 82);
        }

        public static string GetString23()
        {
            return Cache[23] ?? DecodeString(23, 452, 5);
        }

        public static string GetString24()
        {
            // 39 bytes from 457 end at 495; entry 25, only 3 bytes long, starts at 496.
            return Cache[24] ?? DecodeString(24, 457, 39);
        }

        public static string GetString25()
        {
            return Cache[25] ?? DecodeString(25, 496, 3);
        }

        public static string GetString26()
        {
            return Cache[26] ?? DecodeString(26, 499, 38);
        }

        public static string GetString27()
        {
            return Cache[27] ?? DecodeString(27, 537, 29);
        }

        public static string GetString28()
        {
            return Cache[28] ?? DecodeString(28, 566, 5);
        }

        public static string GetString29()
        {
            // A single byte at 571, which is 566 + 5 from entry 28; entry 30 then starts at 572.
            return Cache[29] ?? DecodeString(29, 571, 1);
        }

        public static string GetString30()
        {
            return Cache[30] ?? DecodeString(30, 572, 8);
        }

        public static string GetString31()
        {
            return Cache[31] ?? DecodeString(31, 580, 13);
        }

        public static string GetString32()
        {
            return Cache[32] ?? DecodeString(32, 593, 16);
        }

        public static string GetString33()
        {
            return Cache[33] ?? DecodeString(33, 609, 9);
        }

        public static string GetString34()
        {
            return Cache[34] ?? DecodeString(34, 618, 11);
        }

        public static string GetString35()
        {
            return Cache[35] ?? DecodeString(35, 629, 5);
        }

        public static string GetString36()
        {
            // 64 bytes from 634 end at 697, which gives entry 37 its offset of 698.
            return Cache[36] ?? DecodeString(36, 634, 64);
        }

        public static string GetString37()
        {
            return Cache[37] ?? DecodeString(37, 698, 47);
        }

        public static string GetString38()
        {
            return Cache[38] ?? DecodeString(38, 745, 12);
        }

        public static string GetString39()
        {
            return Cache[39] ?? DecodeString(39, 757, 11);
        }

        public static string GetString40()
        {
            return Cache[40] ?? DecodeString(40, 768, 10);
        }

        public static string GetString41()
        {
            return Cache[41] ?? DecodeString(41, 778, 27);
        }

        public static string GetString42()
        {
            return Cache[42] ?? DecodeString(42, 805, 5);
        }

        public static string GetString43()
        {
            // 47 bytes from 810 reach 856, so entry 44 starts at 857.
            return Cache[43] ?? DecodeString(43, 810, 47);
        }

        public static string GetString44()
        {
            return Cache[44] ?? DecodeString(44, 857, 7);
        }

        public static string GetString45()
        {
            return Cache[45] ?? DecodeString(45, 864, 46);
        }

        public static string GetString46()
        {
            return Cache[46] ?? DecodeString(46, 910, 36);
        }

        public static string GetString47()
        {
            // 61 bytes from 946 reach 1006, so entry 48 starts at 1007.
            return Cache[47] ?? DecodeString(47, 946, 61);
        }

        public static string GetString48()
        {
            return Cache[48] ?? DecodeString(48, 1007, 20);
        }

        public static string GetString49()
        {
            return Cache[49] ?? DecodeString(49, 1027, 33);
        }

        public static string GetString50()
        {
            return Cache[50] ?? DecodeString(50, 1060, 12);
        }

        public static string GetString51()
        {
            // 44 bytes from 1072 end at 1115; entry 52 follows at 1116.
            return Cache[51] ?? DecodeString(51, 1072, 44);
        }

        public static string GetString52()
        {
            return Cache[52] ?? DecodeString(52, 1116, 10);
        }

        public static string GetString53()
        {
            return Cache[53] ?? DecodeString(53, 1126, 9);
        }

        public static string GetString54()
        {
            return Cache[54] ?? DecodeString(54, 1135, 36);
        }

        public static string GetString55()
        {
            return Cache[55] ?? DecodeString(55, 1171, 18);
        }

        public static string GetString56()
        {
            return Cache[56] ?? DecodeString(56, 1189, 13);
        }

        public static string GetString57()
        {
            return Cache[57] ?? DecodeString(57, 1202, 14);
        }

        public static string GetString58()
        {
            return Cache[58] ?? DecodeString(58, 1216, 11);
        }

        public static string GetString59()
        {
            return Cache[59] ?? DecodeString(59, 1227, 14);
        }

        public static string GetString60()
        {
            return Cache[60] ?? DecodeString(60, 1241, 11);
        }

        public static string GetString61()
        {
            return Cache[61] ?? DecodeString(61, 1252, 13);
        }

        public static string GetString62()
        {
            return Cache[62] ?? DecodeString(62, 1265, 9);
        }

        public static string GetString63()
        {
            // 28 bytes from 1274 end at 1301, and entry 64 starts at 1302.
            return Cache[63] ?? DecodeString(63, 1274, 28);
        }

        public static string GetString64()
        {
            return Cache[64] ?? DecodeString(64, 1302, 17);
        }

        public static string GetString65()
        {
            return Cache[65] ?? DecodeString(65, 1319, 9);
        }

        public static string GetString66()
        {
            return Cache[66] ?? DecodeString(66, 1328, 6);
        }

        public static string GetString67()
        {
            return Cache[67] ?? DecodeString(67, 1334, 5);
        }

        public static string GetString68()
        {
            // 54 bytes from 1339 reach 1392; 1339 + 54 = 1393 is entry 69's offset.
            return Cache[68] ?? DecodeString(68, 1339, 54);
        }

        public static string GetString69()
        {
            return Cache[69] ?? DecodeString(69, 1393, 16);
        }

        public static string GetString70()
        {
            return Cache[70] ?? DecodeString(70, 1409, 5);
        }

        public static string GetString71()
        {
            // 93 bytes, 1414 to 1506; entry 72 starts at 1507.
            return Cache[71] ?? DecodeString(71, 1414, 93);
        }

        public static string GetString72()
        {
            return Cache[72] ?? DecodeString(72, 1507, 11);
        }

        public static string GetString73()
        {
            return Cache[73] ?? DecodeString(73, 1518, 8);
        }

        public static string GetString74()
        {
            // Entries 74 and 75 are 75 and 76 bytes long: 1526 to 1600, then 1601 to 1676, with
            // entry 76 at 1677.
            return Cache[74] ?? DecodeString(74, 1526, 75);
        }

        public static string GetString75()
        {
            return Cache[75] ?? DecodeString(75, 1601, 76);
        }

        public static string GetString76()
        {
            return Cache[76] ?? DecodeString(76, 1677, 13);
        }

        public static string GetString77()
        {
            return Cache[77] ?? DecodeString(77, 1690, 15);
        }

        public static string GetString78()
        {
            // A single byte at 1705, which is 1690 + 15; entry 79 follows at 1706 with 68 bytes.
            return Cache[78] ?? DecodeString(78, 1705, 1);
        }

        public static string GetString79()
        {
            return Cache[79] ?? DecodeString(79, 1706, 68);
        }

        public static string GetString80()
        {
            return Cache[80] ?? DecodeString(80, 1774, 4);
        }

        public static string GetString81()
        {
            return Cache[81] ?? DecodeString(81, 1778, 43);
        }

        public static string GetString82()
        {
            // 191 bytes, 1821 through 2011. The whole slice is decoded only on the first call and
            // is served from Cache[82] afterwards.
            return Cache[82] ?? DecodeString(82, 1821, 191);
        }

        public static string GetString83()
        {
            // 2012 = 1821 + 191, so this entry begins right after the long entry 82.
            return Cache[83] ?? DecodeString(83, 2012, 30);
        }

        public static string GetString84()
        {
            return Cache[84] ?? DecodeString(84, 2042, 12);
        }

        public static string GetString85()
        {
            return Cache[85] ?? DecodeString(85, 2054, 6);
        }

        public static string GetString86()
        {
            return Cache[86] ?? DecodeString(86, 2060, 12);
        }

        public static string GetString87()
        {
            // 72 bytes from 2072 end at 2143, and entry 88 starts at 2144.
            return Cache[87] ?? DecodeString(87, 2072, 72);
        }

        public static string GetString88()
        {
            return Cache[88] ?? DecodeString(88, 2144, 12);
        }

        public static string GetString89()
        {
            return Cache[89] ?? DecodeString(89, 2156, 17);
        }

        public static string GetString90()
        {
            return Cache[90] ?? DecodeString(90, 2173, 7);
        }

        public static string GetString91()
        {
            return Cache[91] ?? DecodeString(91, 2180, 26);
        }

        public static string GetString92()
        {
            // Entries 92 and 93 are both 58 bytes, covering 2206 to 2263 and 2264 to 2321, so
            // entry 94 starts at 2322.
            return Cache[92] ?? DecodeString(92, 2206, 58);
        }

        public static string GetString93()
        {
            return Cache[93] ?? DecodeString(93, 2264, 58);
        }

        public static string GetString94()
        {
            return Cache[94] ?? DecodeString(94, 2322, 25);
        }

        public static string GetString95()
        {
            return Cache[95] ?? DecodeString(95, 2347, 53);
        }

        public static string GetString96()
        {
            return Cache[96] ?? DecodeString(96, 2400, 26);
        }

        public static string GetString97()
        {
            // Entries 97 and 98 are both 29 bytes: 2426 to 2454, then 2455 to 2483.
            return Cache[97] ?? DecodeString(97, 2426, 29);
        }

        public static string GetString98()
        {
            return Cache[98] ?? DecodeString(98, 2455, 29);
        }

        public static string GetString99()
        {
            return Cache[99] ?? DecodeString(99, 2484, 45);
        }

        public static string GetString100()
        {
            // Entries 100 to 104 run 52, 55, 59, 56 and 55 bytes, from 2529 through 2805, so entry
            // 105 starts at 2806.
            return Cache[100] ?? DecodeString(100, 2529, 52);
        }

        public static string GetString101()
        {
            return Cache[101] ?? DecodeString(101, 2581, 55);
        }

        public static string GetString102()
        {
            return Cache[102] ?? DecodeString(102, 2636, 59);
        }

        public static string GetString103()
        {
            return Cache[103] ?? DecodeString(103, 2695, 56);
        }

        public static string GetString104()
        {
            return Cache[104] ?? DecodeString(104, 2751, 55);
        }

        public static string GetString105()
        {
            return Cache[105] ?? DecodeString(105, 2806, 16);
        }

        public static string GetString106()
        {
            // Two bytes, 2822 and 2823, give a two-character string; entry 107 starts at 2824.
            return Cache[106] ?? DecodeString(106, 2822, 2);
        }

        public static string GetString107()
        {
            return Cache[107] ?? DecodeString(107, 2824, 47);
        }

        public static string GetString108()
        {
            return Cache[108] ?? DecodeString(108, 2871, 29);
        }

        public static string GetString109()
        {
            return Cache[109] ?? DecodeString(109, 2900, 39);
        }

        public static string GetString110()
        {
            // Entries 110 and 111 are 15 bytes each, covering 2939 to 2953 and 2954 to 2968, so
            // the one-byte entry 112 sits at 2969.
            return Cache[110] ?? DecodeString(110, 2939, 15);
        }

        public static string GetString111()
        {
            return Cache[111] ?? DecodeString(111, 2954, 15);
        }

        public static string GetString112()
        {
            // One byte at 2969, after entry 111's 15 bytes from 2954.
            return Cache[112] ?? DecodeString(112, 2969, 1);
        }

        public static string GetString113()
        {
            return Cache[113] ?? DecodeString(113, 2970, 9);
        }

        public static string GetString114()
        {
            return Cache[114] ?? DecodeString(114, 2979, 49);
        }

        public static string GetString115()
        {
            // 208 bytes, 3028 through 3235, the longest slice among these getters; its first call
            // turns all 208 bytes into a 208-character string.
            return Cache[115] ?? DecodeString(115, 3028, 208);
        }

        public static string GetString116()
        {
            // 3236 = 3028 + 208, the first byte after entry 115.
            return Cache[116] ?? DecodeString(116, 3236, 14);
        }

        public static string GetString117()
        {
            return Cache[117] ?? DecodeString(117, 3250, 12);
        }

        public static string GetString118()
        {
            return Cache[118] ?? DecodeString(118, 3262, 20);
        }

        public static string GetString119()
        {
            return Cache[119] ?? DecodeString(119, 3282, 23);
        }

        public static string GetString120()
        {
            return Cache[120] ?? DecodeString(120, 3305, 50);
        }

        public static string GetString121()
        {
            // 61 bytes from 3355 reach 3415, and entry 122 starts at 3416.
            return Cache[121] ?? DecodeString(121, 3355, 61);
        }

        public static string GetString122()
        {
            return Cache[122] ?? DecodeString(122, 3416, 22);
        }

        public static string GetString123()
        {
            return Cache[123] ?? DecodeString(123, 3438, 8);
        }

        public static string GetString124()
        {
            return Cache[124] ?? DecodeString(124, 3446, 56);
        }

        public static string GetString125()
        {
            return Cache[125] ?? DecodeString(125, 3502, 17);
        }

        public static string GetString126()
        {
            // 68 bytes from 3519 end at 3586; entry 127 starts at 3587.
            return Cache[126] ?? DecodeString(126, 3519, 68);
        }

        public static string GetString127()
        {
            return Cache[127] ?? DecodeString(127, 3587, 57);
        }

        public static string GetString128()
        {
            return Cache[128] ?? DecodeString(128, 3644, 52);
        }

        public static string GetString129()
        {
            return Cache[129] ?? DecodeString(129, 3696, 19);
        }

        public static string GetString130()
        {
            return Cache[130] ?? DecodeString(130, 3715, 8);
        }

        public static string GetString131()
        {
            return Cache[131] ?? DecodeString(131, 3723, 10);
        }

        public static string GetString132()
        {
            return Cache[132] ?? DecodeString(132, 3733, 51);
        }

        public static string GetString133()
        {
            return Cache[133] ?? DecodeString(133, 3784, 55);
        }

        public static string GetString134()
        {
            return Cache[134] ?? DecodeString(134, 3839, 59);
        }

        public static string GetString135()
        {
            return Cache[135] ?? DecodeString(135, 3898, 31);
        }

        public static string GetString136()
        {
            return Cache[136] ?? DecodeString(136, 3929, 33);
        }

        public static string GetString137()
        {
            // 58 bytes from 3962 end at 4019, so entry 138 starts at 4020.
            return Cache[137] ?? DecodeString(137, 3962, 58);
        }

        public static string GetString138()
        {
            return Cache[138] ?? DecodeString(138, 4020, 24);
        }

        public static string GetString139()
        {
            return Cache[139] ?? DecodeString(139, 4044, 13);
        }

        public static string GetString140()
        {
            return Cache[140] ?? DecodeString(140, 4057, 28);
        }

        public static string GetString141()
        {
            return Cache[141] ?? DecodeString(141, 4085, 18);
        }

        public static string GetString142()
        {
            return Cache[142] ?? DecodeString(142, 4103, 14);
        }

        public static string GetString143()
        {
            return Cache[143] ?? DecodeString(143, 4117, 7);
        }

        public static string GetString144()
        {
            // 42 bytes from 4124 reach 4165, and entry 145 starts at 4166.
            return Cache[144] ?? DecodeString(144, 4124, 42);
        }

        public static string GetString145()
        {
            return Cache[145] ?? DecodeString(145, 4166, 24);
        }

        public static string GetString146()
        {
            return Cache[146] ?? DecodeString(146, 4190, 5);
        }

        public static string GetString147()
        {
            // Entries 146 to 152 are each 3 to 7 bytes long: 4190 + 5 = 4195, 4195 + 3 = 4198,
            // 4198 + 7 = 4205, and so on until 4219 + 5 = 4224 for entry 153.
            return Cache[147] ?? DecodeString(147, 4195, 3);
        }

        public static string GetString148()
        {
            return Cache[148] ?? DecodeString(148, 4198, 7);
        }

        public static string GetString149()
        {
            return Cache[149] ?? DecodeString(149, 4205, 3);
        }

        public static string GetString150()
        {
            return Cache[150] ?? DecodeString(150, 4208, 5);
        }

        public static string GetString151()
        {
            return Cache[151] ?? DecodeString(151, 4213, 6);
        }

        public static string GetString152()
        {
            return Cache[152] ?? DecodeString(152, 4219, 5);
        }

        public static string GetString153()
        {
            return Cache[153] ?? DecodeString(153, 4224, 40);
        }

        public static string GetString154()
        {
            return Cache[154] ?? DecodeString(154, 4264, 20);
        }

        public static string GetString155()
        {
            return Cache[155] ?? DecodeString(155, 4284, 5);
        }

        public static string GetString156()
        {
            return Cache[156] ?? DecodeString(156, 4289, 6);
        }

        public static string GetString157()
        {
            return Cache[157] ?? DecodeString(157, 4295, 6);
        }

        public static string GetString158()
        {
            return Cache[158] ?? DecodeString(158, 4301, 21);
        }

        public static string GetString159()
        {
            return Cache[159] ?? DecodeString(159, 4322, 6);
        }

        public static string GetString160()
        {
            return Cache[160] ?? DecodeString(160, 4328, 32);
        }

        public static string GetString161()
        {
            // One byte at 4360, which is 4328 + 32; entry 162 begins at 4361.
            return Cache[161] ?? DecodeString(161, 4360, 1);
        }

        public static string GetString162()
        {
            return Cache[162] ?? DecodeString(162, 4361, 32);
        }

        public static string GetString163()
        {
            return Cache[163] ?? DecodeString(163, 4393, 16);
        }

        public static string GetString164()
        {
            return Cache[164] ?? DecodeString(164, 4409, 28);
        }

        public static string GetString165()
        {
            return Cache[165] ?? DecodeString(165, 4437, 4);
        }

        public static string GetString166()
        {
            return Cache[166] ?? DecodeString(166, 4441, 28);
        }

        public static string GetString167()
        {
            return Cache[167] ?? DecodeString(167, 4469, 20);
        }

        public static string GetString168()
        {
            return Cache[168] ?? DecodeString(168, 4489, 22);
        }

        public static string GetString169()
        {
            return Cache[169] ?? DecodeString(169, 4511, 12);
        }

        public static string GetString170()
        {
            // 48 bytes from 4523 end at 4570, and entry 171 starts at 4571.
            return Cache[170] ?? DecodeString(170, 4523, 48);
        }

        public static string GetString171()
        {
            return Cache[171] ?? DecodeString(171, 4571, 43);
        }

        public static string GetString172()
        {
            return Cache[172] ?? DecodeString(172, 4614, 40);
        }

        public static string GetString173()
        {
            return Cache[173] ?? DecodeString(173, 4654, 47);
        }

        public static string GetString174()
        {
            return Cache[174] ?? DecodeString(174, 4701, 38);
        }

        public static string GetString175()
        {
            return Cache[175] ?? DecodeString(175, 4739, 11);
        }

        public static string GetString176()
        {
            return Cache[176] ?? DecodeString(176, 4750, 30);
        }

        public static string GetString177()
        {
            // 106 bytes, 4780 to 4885; entry 178 starts at 4886.
            return Cache[177] ?? DecodeString(177, 4780, 106);
        }

        public static string GetString178()
        {
            return Cache[178] ?? DecodeString(178, 4886, 31);
        }

        public static string GetString179()
        {
            return Cache[179] ?? DecodeString(179, 4917, 28);
        }

        public static string GetString180()
        {
            // 53 bytes from 4945 reach 4997, so entry 181 starts at 4998.
            return Cache[180] ?? DecodeString(180, 4945, 53);
        }

        public static string GetString181()
        {
            return Cache[181] ?? DecodeString(181, 4998, 29);
        }

        public static string GetString182()
        {
            return Cache[182] ?? DecodeString(182, 5027, 37);
        }

        public static string GetString183()
        {
            return Cache[183] ?? DecodeString(183, 5064, 22);
        }

        public static string GetString184()
        {
            return Cache[184] ?? DecodeString(184, 5086, 29);
        }

        public static string GetString185()
        {
            return Cache[185] ?? DecodeString(185, 5115, 26);
        }

        public static string GetString186()
        {
            return Cache[186] ?? DecodeString(186, 5141, 13);
        }

        public static string GetString187()
        {
            return Cache[187] ?? DecodeString(187, 5154, 25);
        }

        public static string GetString188()
        {
            return Cache[188] ?? DecodeString(188, 5179, 8);
        }

        public static string GetString189()
        {
            return Cache[189] ?? DecodeString(189, 5187, 16);
        }

        public static string GetString190()
        {
            // 40 bytes from 5203 end at 5242; entry 191 starts at 5243.
            return Cache[190] ?? DecodeString(190, 5203, 40);
        }

        public static string GetString191()
        {
            return Cache[191] ?? DecodeString(191, 5243, 27);
        }

        public static string GetString192()
        {
            return Cache[192] ?? DecodeString(192, 5270, 47);
        }

        public static string GetString193()
        {
            return Cache[193] ?? DecodeString(193, 5317, 39);
        }

        public static string GetString194()
        {
            return Cache[194] ?? DecodeString(194, 5356, 41);
        }

        public static string GetString195()
        {
            return Cache[195] ?? DecodeString(195, 5397, 39);
        }

        public static string GetString196()
        {
            return Cache[196] ?? DecodeString(196, 5436, 35);
        }

        public static string GetString197()
        {
            return Cache[197] ?? DecodeString(197, 5471, 44);
        }

        public static string GetString198()
        {
            return Cache[198] ?? DecodeString(198, 5515, 4);
        }

        public static string GetString199()
        {
            return Cache[199] ?? DecodeString(199, 5519, 8);
        }

        public static string GetString200()
        {
            // 26 bytes from 5527 end at 5552, and entry 201 starts at 5553.
            return Cache[200] ?? DecodeString(200, 5527, 26);
        }

        public static string GetString201()
        {
            return Cache[201] ?? DecodeString(201, 5553, 30);
        }

        public static string GetString202()
        {
            return Cache[202] ?? DecodeString(202, 5583, 28);
        }

        public static string GetString203()
        {
            return Cache[203] ?? DecodeString(203, 5611, 27);
        }

        public static string GetString204()
        {
            return Cache[204] ?? DecodeString(204, 5638, 35);
        }

        public static string GetString205()
        {
            return Cache[205] ?? DecodeString(205, 5673, 38);
        }

        public static string GetString206()
        {
            return Cache[206] ?? DecodeString(206, 5711, 44);
        }

        public static string GetString207()
        {
            return Cache[207] ?? DecodeString(207, 5755, 43);
        }

        public static string GetString208()
        {
            return Cache[208] ?? DecodeString(208, 5798, 45);
        }

        public static string GetString209()
        {
            return Cache[209] ?? DecodeString(209, 5843, 48);
        }

        public static string GetString210()
        {
            // 56 bytes from 5891 end at 5946. If EncodedData were replaced by an array shorter
            // than 5947 bytes, this call would throw from GetString, Cache[210] would stay null,
            // and the next call would try again.
            return Cache[210] ?? DecodeString(210, 5891, 56);
        }

        public static string GetString211()
        {
            // 106 bytes from 5947 end at 6052, so entry 212 starts at 6053.
            return Cache[211] ?? DecodeString(211, 5947, 106);
        }

        public static string GetString212()
        {
            return Cache[212] ?? DecodeString(212, 6053, 67);
        }

        public static string GetString213()
        {
            // 116 bytes from 6120 reach 6235; entry 214 starts at 6236.
            return Cache[213] ?? DecodeString(213, 6120, 116);
        }

        public static string GetString214()
        {
            return Cache[214] ?? DecodeString(214, 6236, 32);
        }

        public static string GetString215()
        {
            return Cache[215] ?? DecodeString(215, 6268, 40);
        }

        public static string GetString216()
        {
            return Cache[216] ?? DecodeString(216, 6308, 28);
        }

        public static string GetString217()
        {
            return Cache[217] ?? DecodeString(217, 6336, 30);
        }

        public static string GetString218()
        {
            return Cache[218] ?? DecodeString(218, 6366, 28);
        }

        public static string GetString219()
        {
            // 47 bytes from 6394 end at 6440, and entry 220 starts at 6441.
            return Cache[219] ?? DecodeString(219, 6394, 47);
        }

        public static string GetString220()
        {
            return Cache[220] ?? DecodeString(220, 6441, 39);
        }

        public static string GetString221()
        {
            return Cache[221] ?? DecodeString(221, 6480, 41);
        }

        public static string GetString222()
        {
            return Cache[222] ?? DecodeString(222, 6521, 22);
        }

        public static string GetString223()
        {
            return Cache[223] ?? DecodeString(223, 6543, 37);
        }

        public static string GetString224()
        {
            return Cache[224] ?? DecodeString(224, 6580, 35);
        }

        public static string GetString225()
        {
            // 114 bytes, 6615 to 6728; entry 226 starts at 6729.
            return Cache[225] ?? DecodeString(225, 6615, 114);
        }

        public static string GetString226()
        {
            return Cache[226] ?? DecodeString(226, 6729, 56);
        }

        public static string GetString227()
        {
            return Cache[227] ?? DecodeString(227, 6785, 37);
        }

        public static string GetString228()
        {
            return Cache[228] ?? DecodeString(228, 6822, 31);
        }

        public static string GetString229()
        {
            // 55 bytes from 6853 reach 6907; entry 230 starts at 6908.
            return Cache[229] ?? DecodeString(229, 6853, 55);
        }

        public static string GetString230()
        {
            return Cache[230] ?? DecodeString(230, 6908, 40);
        }

        public static string GetString231()
        {
            return Cache[231] ?? DecodeString(231, 6948, 16);
        }

        public static string GetString232()
        {
            return Cache[232] ?? DecodeString(232, 6964, 25);
        }

        public static string GetString233()
        {
            return Cache[233] ?? DecodeString(233, 6989, 34);
        }

        public static string GetString234()
        {
            return Cache[234] ?? DecodeString(234, 7023, 5);
        }

        public static string GetString235()
        {
            return Cache[235] ?? DecodeString(235, 7028, 20);
        }

        public static string GetString236()
        {
            // One byte at 7048, which is 7028 + 20; entry 237 starts at 7049.
            return Cache[236] ?? DecodeString(236, 7048, 1);
        }

        public static string GetString237()
        {
            return Cache[237] ?? DecodeString(237, 7049, 28);
        }

        public static string GetString238()
        {
            return Cache[238] ?? DecodeString(238, 7077, 36);
        }

        public static string GetString239()
        {
            return Cache[239] ?? DecodeString(239, 7113, 30);
        }

        public static string GetString240()
        {
            return Cache[240] ?? DecodeString(240, 7143, 12);
        }

        public static string GetString241()
        {
            // 44 bytes from 7155 end at 7198, and entry 242 starts at 7199.
            return Cache[241] ?? DecodeString(241, 7155, 44);
        }

        public static string GetString242()
        {
            return Cache[242] ?? DecodeString(242, 7199, 5);
        }

        public static string GetString243()
        {
            // Entries 243, 244 and 245 are 1, 2 and 1 bytes long: byte 7204, bytes 7205 to 7206,
            // then byte 7207, with entry 246 at 7208.
            return Cache[243] ?? DecodeString(243, 7204, 1);
        }

        public static string GetString244()
        {
            return Cache[244] ?? DecodeString(244, 7205, 2);
        }

        public static string GetString245()
        {
            return Cache[245] ?? DecodeString(245, 7207, 1);
        }

        public static string GetString246()
        {
            return Cache[246] ?? DecodeString(246, 7208, 34);
        }

        public static string GetString247()
        {
            return Cache[247] ?? DecodeString(247, 7242, 7);
        }

        public static string GetString248()
        {
            return Cache[248] ?? DecodeString(248, 7249, 7);
        }

        public static string GetString249()
        {
            // 83 bytes from 7256 end at 7338; entry 250 starts at 7339.
            return Cache[249] ?? DecodeString(249, 7256, 83);
        }

        public static string GetString250()
        {
            return Cache[250] ?? DecodeString(250, 7339, 24);
        }

        public static string GetString251()
        {
            return Cache[251] ?? DecodeString(251, 7363, 29);
        }

        public static string GetString252()
        {
            return Cache[252] ?? DecodeString(252, 7392, 42);
        }

        public static string GetString253()
        {
            return Cache[253] ?? DecodeString(253, 7434, 8);
        }

        public static string GetString254()
        {
            return Cache[254] ?? DecodeString(254, 7442, 16);
        }

        public static string GetString255()
        {
            return Cache[255] ?? DecodeString(255, 7458, 18);
        }

        public static string GetString256()
        {
            // Two bytes, 7476 and 7477; entry 257 starts at 7478.
            return Cache[256] ?? DecodeString(256, 7476, 2);
        }

        public static string GetString257()
        {
            return Cache[257] ?? DecodeString(257, 7478, 11);
        }

        public static string GetString258()
        {
            return Cache[258] ?? DecodeString(258, 7489, 6);
        }

        public static string GetString259()
        {
            // 62 bytes from 7495 reach 7556, so entry 260 starts at 7557.
            return Cache[259] ?? DecodeString(259, 7495, 62);
        }

        public static string GetString260()
        {
            return Cache[260] ?? DecodeString(260, 7557, 11);
        }

        public static string GetString261()
        {
            return Cache[261] ?? DecodeString(261, 7568, 7);
        }

        public static string GetString262()
        {
            return Cache[262] ?? DecodeString(262, 7575, 15);
        }

        public static string GetString263()
        {
            return Cache[263] ?? DecodeString(263, 7590, 9);
        }

        public static string GetString264()
        {
            return Cache[264] ?? DecodeString(264, 7599, 27);
        }

        public static string GetString265()
        {
            return Cache[265] ?? DecodeString(265, 7626, 4);
        }

        public static string GetString266()
        {
            return Cache[266] ?? DecodeString(266, 7630, 5);
        }

        public static string GetString267()
        {
            // 54 bytes from 7635 end at 7688; entry 268 starts at 7689.
            return Cache[267] ?? DecodeString(267, 7635, 54);
        }

        public static string GetString268()
        {
            return Cache[268] ?? DecodeString(268, 7689, 30);
        }

        public static string GetString269()
        {
            return Cache[269] ?? DecodeString(269, 7719, 15);
        }

        public static string GetString270()
        {
            return Cache[270] ?? DecodeString(270, 7734, 8);
        }

        public static string GetString271()
        {
            return Cache[271] ?? DecodeString(271, 7742, 6);
        }

        public static string GetString272()
        {
            return Cache[272] ?? DecodeString(272, 7748, 4);
        }

        public static string GetString273()
        {
            return Cache[273] ?? DecodeString(273, 7752, 29);
        }

        public static string GetString274()
        {
            return Cache[274] ?? DecodeString(274, 7781, 16);
        }

        public static string GetString275()
        {
            return Cache[275] ?? DecodeString(275, 7797, 10);
        }

        public static string GetString276()
        {
            return Cache[276] ?? DecodeString(276, 7807, 14);
        }

        public static string GetString277()
        {
            return Cache[277] ?? DecodeString(277, 7821, 12);
        }

        public static string GetString278()
        {
            // Entries 278 to 282 are 12 bytes each, so their offsets step by 12: 7833, 7845, 7857,
            // 7869 and 7881, and entry 283 starts at 7893.
            return Cache[278] ?? DecodeString(278, 7833, 12);
        }

        public static string GetString279()
        {
            return Cache[279] ?? DecodeString(279, 7845, 12);
        }

        public static string GetString280()
        {
            return Cache[280] ?? DecodeString(280, 7857, 12);
        }

        public static string GetString281()
        {
            return Cache[281] ?? DecodeString(281, 7869, 12);
        }

        public static string GetString282()
        {
            return Cache[282] ?? DecodeString(282, 7881, 12);
        }

        public static string GetString283()
        {
            // 11 bytes from 7893; entry 284 starts at 7904.
            return Cache[283] ?? DecodeString(283, 7893, 11);
        }

        public static string GetString284()
        {
            return Cache[284] ?? DecodeString(284, 7904, 11);
        }

        public static string GetString285()
        {
            return Cache[285] ?? DecodeString(285, 7915, 13);
        }

        public static string GetString286()
        {
            // 34 bytes from 7928 end at 7961, and entry 287 starts at 7962.
            return Cache[286] ?? DecodeString(286, 7928, 34);
        }

        public static string GetString287()
        {
            return Cache[287] ?? DecodeString(287, 7962, 15);
        }

        public static string GetString288()
        {
            return Cache[288] ?? DecodeString(288, 7977, 14);
        }

        public static string GetString289()
        {
            return Cache[289] ?? DecodeString(289, 7991, 18);
        }

        public static string GetString290()
        {
            return Cache[290] ?? DecodeString(290, 8009, 12);
        }

        public static string GetString291()
        {
            return Cache[291] ?? DecodeString(291, 8021, 15);
        }

        public static string GetString292()
        {
            return Cache[292] ?? DecodeString(292, 8036, 5);
        }

        public static string GetString293()
        {
            return Cache[293] ?? DecodeString(293, 8041, 7);
        }

        public static string GetString294()
        {
            return Cache[294] ?? DecodeString(294, 8048, 8);
        }

        public static string GetString295()
        {
            return Cache[295] ?? DecodeString(295, 8056, 6);
        }

        public static string GetString296()
        {
            // Two bytes, 8062 and 8063; entry 297 starts at 8064.
            return Cache[296] ?? DecodeString(296, 8062, 2);
        }

        public static string GetString297()
        {
            return Cache[297] ?? DecodeString(297, 8064, 3);
        }

        public static string GetString298()
        {
            return Cache[298] ?? DecodeString(298, 8067, 4);
        }

        public static string GetString299()
        {
            return Cache[299] ?? DecodeString(299, 8071, 3);
        }

        public static string GetString300()
        {
            // Entries 296 to 302 are 2, 3, 4, 3, 4, 3 and 3 bytes long; this entry covers 8074 to
            // 8077, so entry 301 starts at 8078.
            return Cache[300] ?? DecodeString(300, 8074, 4);
        }

        public static string GetString301()
        {
            return Cache[301] ?? DecodeString(301, 8078, 3);
        }

        public static string GetString302()
        {
            return Cache[302] ?? DecodeString(302, 8081, 3);
        }

        public static string GetString303()
        {
            return Cache[303] ?? DecodeString(303, 8084, 7);
        }

        public static string GetString304()
        {
            return Cache[304] ?? DecodeString(304, 8091, 7);
        }

        public static string GetString305()
        {
            return Cache[305] ?? DecodeString(305, 8098, 8);
        }

        public static string GetString306()
        {
            return Cache[306] ?? DecodeString(306, 8106, 6);
        }

        public static string GetString307()
        {
            // Entries 307 and 308 are 16 bytes each, 8112 to 8127 and 8128 to 8143; entry 309
            // starts at 8144.
            return Cache[307] ?? DecodeString(307, 8112, 16);
        }

        public static string GetString308()
        {
            return Cache[308] ?? DecodeString(308, 8128, 16);
        }

        public static string GetString309()
        {
            return Cache[309] ?? DecodeString(309, 8144, 7);
        }

        public static string GetString310()
        {
            return Cache[310] ?? DecodeString(310, 8151, 12);
        }

        public static string GetString311()
        {
            return Cache[311] ?? DecodeString(311, 8163, 5);
        }

        public static string GetString312()
        {
            return Cache[312] ?? DecodeString(312, 8168, 6);
        }

        public static string GetString313()
        {
            return Cache[313] ?? DecodeString(313, 8174, 4);
        }

        public static string GetString314()
        {
            return Cache[314] ?? DecodeString(314, 8178, 3);
        }

        public static string GetString315()
        {
            return Cache[315] ?? DecodeString(315, 8181, 5);
        }

        public static string GetString316()
        {
            // Entries 316 and 317 are one byte each, at 8186 and 8187; entry 318 starts at 8188.
            return Cache[316] ?? DecodeString(316, 8186, 1);
        }

        public static string GetString317()
        {
            return Cache[317] ?? DecodeString(317, 8187, 1);
        }

        public static string GetString318()
        {
            return Cache[318] ?? DecodeString(318, 8188, 5);
        }

        public static string GetString319()
        {
            return Cache[319] ?? DecodeString(319, 8193, 6);
        }

        public static string GetString320()
        {
            // 30 bytes from 8199 reach 8228; entry 321 starts at 8229.
            return Cache[320] ?? DecodeString(320, 8199, 30);
        }

        public static string GetString321()
        {
            return Cache[321] ?? DecodeString(321, 8229, 5);
        }

        public static string GetString322()
        {
            return Cache[322] ?? DecodeString(322, 8234, 6);
        }

        public static string GetString323()
        {
            return Cache[323] ?? DecodeString(323, 8240, 7);
        }

        public static string GetString324()
        {
            return Cache[324] ?? DecodeString(324, 8247, 7);
        }

        public static string GetString325()
        {
            // 33 bytes from 8254 end at 8286, and entry 326 starts at 8287.
            return Cache[325] ?? DecodeString(325, 8254, 33);
        }

        public static string GetString326()
        {
            return Cache[326] ?? DecodeString(326, 8287, 13);
        }

        public static string GetString327()
        {
            return Cache[327] ?? DecodeString(327, 8300, 5);
        }

        public static string GetString328()
        {
            return Cache[328] ?? DecodeString(328, 8305, 4);
        }

        public static string GetString329()
        {
            return Cache[329] ?? DecodeString(329, 8309, 8);
        }

        public static string GetString330()
        {
            // Entries 330 and 331 are both 38 bytes long, covering 8317 to 8354 and 8355 to 8392.
            return Cache[330] ?? DecodeString(330, 8317, 38);
        }

        public static string GetString331()
        {
            return Cache[331] ?? DecodeString(331, 8355, 38);
        }

        public static string GetString332()
        {
            return Cache[332] ?? DecodeString(332, 8393, 12);
        }

        public static string GetString333()
        {
            return Cache[333] ?? DecodeString(333, 8405, 13);
        }

        public static string GetString334()
        {
            return Cache[334] ?? DecodeString(334, 8418, 15);
        }

        public static string GetString335()
        {
            return Cache[335] ?? DecodeString(335, 8433, 4);
        }

        public static string GetString336()
        {
            return Cache[336] ?? DecodeString(336, 8437, 4);
        }

        public static string GetString337()
        {
            return Cache[337] ?? DecodeString(337, 8441, 7);
        }

        public static string GetString338()
        {
            // Entries 338 and 339 are 18 and 19 bytes long: 8448 to 8465, then 8466 to 8484, with
            // entry 340 at 8485.
            return Cache[338] ?? DecodeString(338, 8448, 18);
        }

        public static string GetString339()
        {
            return Cache[339] ?? DecodeString(339, 8466, 19);
        }

        public static string GetString340()
        {
            return Cache[340] ?? DecodeString(340, 8485, 13);
        }

        public static string GetString341()
        {
            return Cache[341] ?? DecodeString(341, 8498, 16);
        }

        public static string GetString342()
        {
            return Cache[342] ?? DecodeString(342, 8514, 10);
        }

        public static string GetString343()
        {
            return Cache[343] ?? DecodeString(343, 8524, 18);
        }

        public static string GetString344()
        {
            return Cache[344] ?? DecodeString(344, 8542, 12);
        }

        public static string GetString345()
        {
            // 21 bytes from 8554 end at 8574; entry 346 starts at 8575.
            return Cache[345] ?? DecodeString(345, 8554, 21);
        }

        public static string GetString346()
        {
            return Cache[346] ?? DecodeString(346, 8575, 6);
        }

        public static string GetString347()
        {
            return Cache[347] ?? DecodeString(347, 8581, 19);
        }

        public static string GetString348()
        {
            return Cache[348] ?? DecodeString(348, 8600, 16);
        }

        public static string GetString349()
        {
            return Cache[349] ?? DecodeString(349, 8616, 7);
        }

        public static string GetString350()
        {
            // 9 bytes from 8623 end at 8631, and entry 351 starts at 8632.
            return Cache[350] ?? DecodeString(350, 8623, 9);
        }

        public static string GetString351()
        {
            return Cache[351] ?? DecodeString(351, 8632, 8);
        }

        public static string GetString352()
        {
            return Cache[352] ?? DecodeString(352, 8640, 12);
        }

        public static string GetString353()
        {
            return Cache[353] ?? DecodeString(353, 8652, 13);
        }

        public static string GetString354()
        {
            return Cache[354] ?? DecodeString(354, 8665, 8);
        }

        public static string GetString355()
        {
            return Cache[355] ?? DecodeString(355, 8673, 10);
        }

        public static string GetString356()
        {
            return Cache[356] ?? DecodeString(356, 8683, 7);
        }

        public static string GetString357()
        {
            // 16 bytes from 8690 reach 8705; entry 358 starts at 8706.
            return Cache[357] ?? DecodeString(357, 8690, 16);
        }

        public static string GetString358()
        {
            return Cache[358] ?? DecodeString(358, 8706, 14);
        }

        public static string GetString359()
        {
            return Cache[359] ?? DecodeString(359, 8720, 7);
        }

        public static string GetString360()
        {
            return Cache[360] ?? DecodeString(360, 8727, 8);
        }

        public static string GetString361()
        {
            return Cache[361] ?? DecodeString(361, 8735, 5);
        }

        public static string GetString362()
        {
            // 11 bytes from 8740 end at 8750, so the last getter starts at 8751.
            return Cache[362] ?? DecodeString(362, 8740, 11);
        }

        public static string GetString363()
        {
            // The last getter: 8751 + 15 = 8766, the first byte that no getter reads. Bytes 8766
            // to 30,426 are filled by the constructor but never read by these getters, and slot
            // 363 is the highest Cache index used, well inside its 1391 slots.
            return Cache[363] ?? DecodeString(363, 8751, 15);
        }
    }
}
