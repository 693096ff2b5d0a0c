/*
 * Returns table strings numbered 728 to 1086, one static accessor per entry, all resting on the
 * same two StringTable members, Cache and Decode. Each accessor reads Cache at its own number and,
 * only when that slot is null, calls Decode with the same number, a start offset and a length. The
 * 359 offset and length pairs form one unbroken chain, where each entry starts exactly where the
 * previous one ends. It runs from 13031 for entry 728 to 22980 after entry 1086, a span of 9949
 * positions. No accessor calls another, so they can be used in any order, and Cache is the only
 * state they share.
 */
namespace StringTables {
    internal partial class StringTable {
        /// <summary>
        /// Entry 728 opens the chain at offset 13031 with length 5. It covers positions 13031
        /// through 13035 and leaves 13036 as the start of entry 729.
        /// </summary>
        public static string StringAt728() {
            // The null-coalescing operator evaluates its right side only when Cache[728] is null,
            // so a filled slot is returned without calling Decode. The number 728 appears three
            // times, in the name, the Cache index and Decode's first argument, and all three must
            // agree. If the index drifted to 729, this accessor would hand back entry 729's cached
            // text whenever that slot was filled.
            return StringTable.Cache[728] ?? StringTable.Decode(728, 13031, 5);
        }

        /// <summary>
        /// The start here, 13036, is entry 728's start plus its length (13031 + 5), and the 22
        /// positions that follow end at 13058.
        /// </summary>
        public static string StringAt729() {
            return StringTable.Cache[729] ?? StringTable.Decode(729, 13036, 22);
        }

        /// <summary>
        /// Entries 729 and 730 both have length 22, yet they occupy separate ranges, 13036–13057
        /// and 13058–13079. Equal lengths never imply shared data, because only the offsets place
        /// an entry.
        /// </summary>
        public static string StringAt730() {
            return StringTable.Cache[730] ?? StringTable.Decode(730, 13058, 22);
        }

        /// <summary>
        /// Entries 731, 732 and 733 each take length 8, so their starts step by exactly 8: 13080,
        /// 13088, 13096. Entry 734 then begins at 13104.
        /// </summary>
        public static string StringAt731() {
            return StringTable.Cache[731] ?? StringTable.Decode(731, 13080, 8);
        }

        public static string StringAt732() {
            return StringTable.Cache[732] ?? StringTable.Decode(732, 13088, 8);
        }

        public static string StringAt733() {
            return StringTable.Cache[733] ?? StringTable.Decode(733, 13096, 8);
        }

        /// <summary>
        /// Length 12 from 13104 ends at 13116, which is where entry 735 picks up.
        /// </summary>
        public static string StringAt734() {
            return StringTable.Cache[734] ?? StringTable.Decode(734, 13104, 12);
        }

        public static string StringAt735() {
            return StringTable.Cache[735] ?? StringTable.Decode(735, 13116, 8);
        }

        /// <summary>
        /// A 7-long entry from 13124 ends at 13131, matching entry 737's start.
        /// </summary>
        public static string StringAt736() {
            return StringTable.Cache[736] ?? StringTable.Decode(736, 13124, 7);
        }

        /// <summary>
        /// This entry covers 13131 through 13150, so entry 738 must begin at 13151.
        /// </summary>
        public static string StringAt737() {
            return StringTable.Cache[737] ?? StringTable.Decode(737, 13131, 20);
        }

        public static string StringAt738() {
            return StringTable.Cache[738] ?? StringTable.Decode(738, 13151, 17);
        }

        /// <summary>
        /// Entry 739 spans 13168 to 13181, and 13181 is also where the run of 2-long entries
        /// begins.
        /// </summary>
        public static string StringAt739() {
            return StringTable.Cache[739] ?? StringTable.Decode(739, 13168, 13);
        }

        /// <summary>
        /// Entries 740 through 747 all have length 2, so within that run the start follows 13181 +
        /// 2 × (n − 740). For example, entry 743 gives 13181 + 6 = 13187. Changing any one length
        /// inside the run breaks this formula for every later member.
        /// </summary>
        public static string StringAt740() {
            return StringTable.Cache[740] ?? StringTable.Decode(740, 13181, 2);
        }

        public static string StringAt741() {
            return StringTable.Cache[741] ?? StringTable.Decode(741, 13183, 2);
        }

        public static string StringAt742() {
            return StringTable.Cache[742] ?? StringTable.Decode(742, 13185, 2);
        }

        /// <summary>
        /// Checking the run formula here gives 13181 + 2 × 3 = 13187, the offset passed below.
        /// </summary>
        public static string StringAt743() {
            return StringTable.Cache[743] ?? StringTable.Decode(743, 13187, 2);
        }

        public static string StringAt744() {
            return StringTable.Cache[744] ?? StringTable.Decode(744, 13189, 2);
        }

        public static string StringAt745() {
            return StringTable.Cache[745] ?? StringTable.Decode(745, 13191, 2);
        }

        public static string StringAt746() {
            return StringTable.Cache[746] ?? StringTable.Decode(746, 13193, 2);
        }

        /// <summary>
        /// Entry 747 is the last of the 2-long run, ending at 13197.
        /// </summary>
        public static string StringAt747() {
            return StringTable.Cache[747] ?? StringTable.Decode(747, 13195, 2);
        }

        /// <summary>
        /// Entry 748 starts at 13197, which is 13195 + 2 from the run's last member, and its length
        /// 16 carries the chain to 13213.
        /// </summary>
        public static string StringAt748() {
            return StringTable.Cache[748] ?? StringTable.Decode(748, 13197, 16);
        }

        public static string StringAt749() {
            return StringTable.Cache[749] ?? StringTable.Decode(749, 13213, 6);
        }

        /// <summary>
        /// The start 13219 is entry 749's 13213 plus its length 6, and 19 more positions reach
        /// 13238.
        /// </summary>
        public static string StringAt750() {
            return StringTable.Cache[750] ?? StringTable.Decode(750, 13219, 19);
        }

        public static string StringAt751() {
            return StringTable.Cache[751] ?? StringTable.Decode(751, 13238, 16);
        }

        public static string StringAt752() {
            return StringTable.Cache[752] ?? StringTable.Decode(752, 13254, 20);
        }

        /// <summary>
        /// Entry 753 starts at 13274 (13254 + 20) and uses 22 positions, so it ends at 13296.
        /// </summary>
        public static string StringAt753() {
            return StringTable.Cache[753] ?? StringTable.Decode(753, 13274, 22);
        }

        public static string StringAt754() {
            return StringTable.Cache[754] ?? StringTable.Decode(754, 13296, 21);
        }

        public static string StringAt755() {
            return StringTable.Cache[755] ?? StringTable.Decode(755, 13317, 14);
        }

        public static string StringAt756() {
            return StringTable.Cache[756] ?? StringTable.Decode(756, 13331, 17);
        }

        /// <summary>
        /// Entry 757, with length 45, is the first entry here above 40. It spans 13348 to 13393,
        /// and entry 758 adds 50 more to reach 13443.
        /// </summary>
        public static string StringAt757() {
            return StringTable.Cache[757] ?? StringTable.Decode(757, 13348, 45);
        }

        public static string StringAt758() {
            return StringTable.Cache[758] ?? StringTable.Decode(758, 13393, 50);
        }

        public static string StringAt759() {
            return StringTable.Cache[759] ?? StringTable.Decode(759, 13443, 13);
        }

        /// <summary>
        /// Entries 760 and 761 both have length 55 and sit back to back: 13456 to 13511, then 13511
        /// to 13566.
        /// </summary>
        public static string StringAt760() {
            return StringTable.Cache[760] ?? StringTable.Decode(760, 13456, 55);
        }

        public static string StringAt761() {
            return StringTable.Cache[761] ?? StringTable.Decode(761, 13511, 55);
        }

        public static string StringAt762() {
            return StringTable.Cache[762] ?? StringTable.Decode(762, 13566, 21);
        }

        /// <summary>
        /// Entry 763 is short at length 4, running from 13587 to 13591.
        /// </summary>
        public static string StringAt763() {
            return StringTable.Cache[763] ?? StringTable.Decode(763, 13587, 4);
        }

        public static string StringAt764() {
            return StringTable.Cache[764] ?? StringTable.Decode(764, 13591, 12);
        }

        public static string StringAt765() {
            return StringTable.Cache[765] ?? StringTable.Decode(765, 13603, 17);
        }

        public static string StringAt766() {
            return StringTable.Cache[766] ?? StringTable.Decode(766, 13620, 18);
        }

        public static string StringAt767() {
            return StringTable.Cache[767] ?? StringTable.Decode(767, 13638, 17);
        }

        /// <summary>
        /// At 61 positions, entry 768 covers 13655 through 13715 and passes 13716 to entry 769.
        /// </summary>
        public static string StringAt768() {
            return StringTable.Cache[768] ?? StringTable.Decode(768, 13655, 61);
        }

        public static string StringAt769() {
            return StringTable.Cache[769] ?? StringTable.Decode(769, 13716, 25);
        }

        public static string StringAt770() {
            return StringTable.Cache[770] ?? StringTable.Decode(770, 13741, 27);
        }

        public static string StringAt771() {
            return StringTable.Cache[771] ?? StringTable.Decode(771, 13768, 17);
        }

        public static string StringAt772() {
            return StringTable.Cache[772] ?? StringTable.Decode(772, 13785, 29);
        }

        /// <summary>
        /// Entry 773 covers 13814 to 13819, with 5 positions. Entries 774 and 775 then add 7 and 6
        /// to reach 13832.
        /// </summary>
        public static string StringAt773() {
            return StringTable.Cache[773] ?? StringTable.Decode(773, 13814, 5);
        }

        public static string StringAt774() {
            return StringTable.Cache[774] ?? StringTable.Decode(774, 13819, 7);
        }

        public static string StringAt775() {
            return StringTable.Cache[775] ?? StringTable.Decode(775, 13826, 6);
        }

        /// <summary>
        /// Entries 776 and 777 each have length 1. They occupy the single positions 13832 and
        /// 13833, and the chain still advances by one per entry.
        /// </summary>
        public static string StringAt776() {
            return StringTable.Cache[776] ?? StringTable.Decode(776, 13832, 1);
        }

        public static string StringAt777() {
            return StringTable.Cache[777] ?? StringTable.Decode(777, 13833, 1);
        }

        public static string StringAt778() {
            return StringTable.Cache[778] ?? StringTable.Decode(778, 13834, 8);
        }

        public static string StringAt779() {
            return StringTable.Cache[779] ?? StringTable.Decode(779, 13842, 10);
        }

        public static string StringAt780() {
            return StringTable.Cache[780] ?? StringTable.Decode(780, 13852, 6);
        }

        public static string StringAt781() {
            return StringTable.Cache[781] ?? StringTable.Decode(781, 13858, 6);
        }

        public static string StringAt782() {
            return StringTable.Cache[782] ?? StringTable.Decode(782, 13864, 16);
        }

        /// <summary>
        /// Entry 783 is another single-position entry at 13880. Entry 784 then takes 22 positions,
        /// so entry 785, also length 1, lands on 13903.
        /// </summary>
        public static string StringAt783() {
            return StringTable.Cache[783] ?? StringTable.Decode(783, 13880, 1);
        }

        public static string StringAt784() {
            return StringTable.Cache[784] ?? StringTable.Decode(784, 13881, 22);
        }

        public static string StringAt785() {
            return StringTable.Cache[785] ?? StringTable.Decode(785, 13903, 1);
        }

        /// <summary>
        /// Entry 786 starts at 13904, one past entry 785's single position, and its 11 positions
        /// end at 13915.
        /// </summary>
        public static string StringAt786() {
            return StringTable.Cache[786] ?? StringTable.Decode(786, 13904, 11);
        }

        public static string StringAt787() {
            return StringTable.Cache[787] ?? StringTable.Decode(787, 13915, 4);
        }

        /// <summary>
        /// A second run of 2-long entries spans 788 through 795, with starts given by 13919 + 2 ×
        /// (n − 788). For entry 788 that gives 13919, and the run ends at 13935.
        /// </summary>
        public static string StringAt788() {
            return StringTable.Cache[788] ?? StringTable.Decode(788, 13919, 2);
        }

        public static string StringAt789() {
            return StringTable.Cache[789] ?? StringTable.Decode(789, 13921, 2);
        }

        public static string StringAt790() {
            return StringTable.Cache[790] ?? StringTable.Decode(790, 13923, 2);
        }

        public static string StringAt791() {
            return StringTable.Cache[791] ?? StringTable.Decode(791, 13925, 2);
        }

        /// <summary>
        /// The run formula at entry 792 gives 13919 + 2 × 4 = 13927, the offset below.
        /// </summary>
        public static string StringAt792() {
            return StringTable.Cache[792] ?? StringTable.Decode(792, 13927, 2);
        }

        public static string StringAt793() {
            return StringTable.Cache[793] ?? StringTable.Decode(793, 13929, 2);
        }

        public static string StringAt794() {
            return StringTable.Cache[794] ?? StringTable.Decode(794, 13931, 2);
        }

        public static string StringAt795() {
            return StringTable.Cache[795] ?? StringTable.Decode(795, 13933, 2);
        }

        /// <summary>
        /// Entry 796 begins at 13935, exactly where entry 795's two positions end, and its 19
        /// positions reach 13954.
        /// </summary>
        public static string StringAt796() {
            return StringTable.Cache[796] ?? StringTable.Decode(796, 13935, 19);
        }

        public static string StringAt797() {
            return StringTable.Cache[797] ?? StringTable.Decode(797, 13954, 22);
        }

        public static string StringAt798() {
            return StringTable.Cache[798] ?? StringTable.Decode(798, 13976, 12);
        }

        public static string StringAt799() {
            return StringTable.Cache[799] ?? StringTable.Decode(799, 13988, 20);
        }

        public static string StringAt800() {
            return StringTable.Cache[800] ?? StringTable.Decode(800, 14008, 20);
        }

        /// <summary>
        /// Entry 801 runs from 14028 to 14051 (23 positions), and entry 802 continues to 14076 with
        /// 25 more.
        /// </summary>
        public static string StringAt801() {
            return StringTable.Cache[801] ?? StringTable.Decode(801, 14028, 23);
        }

        public static string StringAt802() {
            return StringTable.Cache[802] ?? StringTable.Decode(802, 14051, 25);
        }

        public static string StringAt803() {
            return StringTable.Cache[803] ?? StringTable.Decode(803, 14076, 14);
        }

        public static string StringAt804() {
            return StringTable.Cache[804] ?? StringTable.Decode(804, 14090, 22);
        }

        public static string StringAt805() {
            return StringTable.Cache[805] ?? StringTable.Decode(805, 14112, 25);
        }

        public static string StringAt806() {
            return StringTable.Cache[806] ?? StringTable.Decode(806, 14137, 28);
        }

        public static string StringAt807() {
            return StringTable.Cache[807] ?? StringTable.Decode(807, 14165, 27);
        }

        /// <summary>
        /// Entries 808 and 809 are both 6 long, at 14192 and 14198, so entry 810 starts at 14204.
        /// </summary>
        public static string StringAt808() {
            return StringTable.Cache[808] ?? StringTable.Decode(808, 14192, 6);
        }

        public static string StringAt809() {
            return StringTable.Cache[809] ?? StringTable.Decode(809, 14198, 6);
        }

        /// <summary>
        /// Length 33 from 14204 gives an end of 14237, where entry 811 begins.
        /// </summary>
        public static string StringAt810() {
            return StringTable.Cache[810] ?? StringTable.Decode(810, 14204, 33);
        }

        public static string StringAt811() {
            return StringTable.Cache[811] ?? StringTable.Decode(811, 14237, 8);
        }

        public static string StringAt812() {
            return StringTable.Cache[812] ?? StringTable.Decode(812, 14245, 26);
        }

        public static string StringAt813() {
            return StringTable.Cache[813] ?? StringTable.Decode(813, 14271, 14);
        }

        public static string StringAt814() {
            return StringTable.Cache[814] ?? StringTable.Decode(814, 14285, 12);
        }

        /// <summary>
        /// Entry 815 covers 14297 through 14328, and entry 816 takes the next 15 positions up to
        /// 14344.
        /// </summary>
        public static string StringAt815() {
            return StringTable.Cache[815] ?? StringTable.Decode(815, 14297, 32);
        }

        public static string StringAt816() {
            return StringTable.Cache[816] ?? StringTable.Decode(816, 14329, 15);
        }

        public static string StringAt817() {
            return StringTable.Cache[817] ?? StringTable.Decode(817, 14344, 10);
        }

        public static string StringAt818() {
            return StringTable.Cache[818] ?? StringTable.Decode(818, 14354, 16);
        }

        public static string StringAt819() {
            return StringTable.Cache[819] ?? StringTable.Decode(819, 14370, 12);
        }

        public static string StringAt820() {
            return StringTable.Cache[820] ?? StringTable.Decode(820, 14382, 7);
        }

        public static string StringAt821() {
            return StringTable.Cache[821] ?? StringTable.Decode(821, 14389, 10);
        }

        public static string StringAt822() {
            return StringTable.Cache[822] ?? StringTable.Decode(822, 14399, 6);
        }

        /// <summary>
        /// Entry 823 is 64 long, from 14405 to 14469. It opens a stretch of longer entries, 823
        /// through 833, whose lengths run from 44 to 64.
        /// </summary>
        public static string StringAt823() {
            return StringTable.Cache[823] ?? StringTable.Decode(823, 14405, 64);
        }

        public static string StringAt824() {
            return StringTable.Cache[824] ?? StringTable.Decode(824, 14469, 45);
        }

        public static string StringAt825() {
            return StringTable.Cache[825] ?? StringTable.Decode(825, 14514, 47);
        }

        public static string StringAt826() {
            return StringTable.Cache[826] ?? StringTable.Decode(826, 14561, 45);
        }

        /// <summary>
        /// Entries 827 and 828 both have length 54 and sit at 14606 and 14660, which is 54 apart as
        /// the chain requires.
        /// </summary>
        public static string StringAt827() {
            return StringTable.Cache[827] ?? StringTable.Decode(827, 14606, 54);
        }

        public static string StringAt828() {
            return StringTable.Cache[828] ?? StringTable.Decode(828, 14660, 54);
        }

        public static string StringAt829() {
            return StringTable.Cache[829] ?? StringTable.Decode(829, 14714, 45);
        }

        public static string StringAt830() {
            return StringTable.Cache[830] ?? StringTable.Decode(830, 14759, 44);
        }

        public static string StringAt831() {
            return StringTable.Cache[831] ?? StringTable.Decode(831, 14803, 54);
        }

        public static string StringAt832() {
            return StringTable.Cache[832] ?? StringTable.Decode(832, 14857, 53);
        }

        /// <summary>
        /// Entry 833 ends the long stretch at 14910 + 49 = 14959.
        /// </summary>
        public static string StringAt833() {
            return StringTable.Cache[833] ?? StringTable.Decode(833, 14910, 49);
        }

        public static string StringAt834() {
            return StringTable.Cache[834] ?? StringTable.Decode(834, 14959, 11);
        }

        public static string StringAt835() {
            return StringTable.Cache[835] ?? StringTable.Decode(835, 14970, 15);
        }

        public static string StringAt836() {
            return StringTable.Cache[836] ?? StringTable.Decode(836, 14985, 16);
        }

        /// <summary>
        /// Entry 837 is the first entry here longer than 100. Its 111 positions from 15001 end at
        /// 15112, so entry 838's offset below must be 15112.
        /// </summary>
        public static string StringAt837() {
            return StringTable.Cache[837] ?? StringTable.Decode(837, 15001, 111);
        }

        /// <summary>
        /// This entry takes 65 positions from 15112, reaching 15177.
        /// </summary>
        public static string StringAt838() {
            return StringTable.Cache[838] ?? StringTable.Decode(838, 15112, 65);
        }

        public static string StringAt839() {
            return StringTable.Cache[839] ?? StringTable.Decode(839, 15177, 9);
        }

        public static string StringAt840() {
            return StringTable.Cache[840] ?? StringTable.Decode(840, 15186, 23);
        }

        public static string StringAt841() {
            return StringTable.Cache[841] ?? StringTable.Decode(841, 15209, 34);
        }

        public static string StringAt842() {
            return StringTable.Cache[842] ?? StringTable.Decode(842, 15243, 44);
        }

        public static string StringAt843() {
            return StringTable.Cache[843] ?? StringTable.Decode(843, 15287, 18);
        }

        public static string StringAt844() {
            return StringTable.Cache[844] ?? StringTable.Decode(844, 15305, 49);
        }

        public static string StringAt845() {
            return StringTable.Cache[845] ?? StringTable.Decode(845, 15354, 24);
        }

        public static string StringAt846() {
            return StringTable.Cache[846] ?? StringTable.Decode(846, 15378, 32);
        }

        /// <summary>
        /// The 57 positions from 15410 end at 15467, the start of entry 848.
        /// </summary>
        public static string StringAt847() {
            return StringTable.Cache[847] ?? StringTable.Decode(847, 15410, 57);
        }

        public static string StringAt848() {
            return StringTable.Cache[848] ?? StringTable.Decode(848, 15467, 6);
        }

        /// <summary>
        /// Entry 849 is only 3 long, from 15473 to 15476. This follows from entry 848 ending at
        /// 15467 + 6 = 15473.
        /// </summary>
        public static string StringAt849() {
            return StringTable.Cache[849] ?? StringTable.Decode(849, 15473, 3);
        }

        public static string StringAt850() {
            return StringTable.Cache[850] ?? StringTable.Decode(850, 15476, 8);
        }

        public static string StringAt851() {
            return StringTable.Cache[851] ?? StringTable.Decode(851, 15484, 16);
        }

        public static string StringAt852() {
            return StringTable.Cache[852] ?? StringTable.Decode(852, 15500, 21);
        }

        public static string StringAt853() {
            return StringTable.Cache[853] ?? StringTable.Decode(853, 15521, 7);
        }

        public static string StringAt854() {
            return StringTable.Cache[854] ?? StringTable.Decode(854, 15528, 11);
        }

        public static string StringAt855() {
            return StringTable.Cache[855] ?? StringTable.Decode(855, 15539, 21);
        }

        public static string StringAt856() {
            return StringTable.Cache[856] ?? StringTable.Decode(856, 15560, 10);
        }

        public static string StringAt857() {
            return StringTable.Cache[857] ?? StringTable.Decode(857, 15570, 14);
        }

        public static string StringAt858() {
            return StringTable.Cache[858] ?? StringTable.Decode(858, 15584, 46);
        }

        /// <summary>
        /// Entry 859 spans 15630 to 15672, 42 positions after entry 858's 46.
        /// </summary>
        public static string StringAt859() {
            return StringTable.Cache[859] ?? StringTable.Decode(859, 15630, 42);
        }

        public static string StringAt860() {
            return StringTable.Cache[860] ?? StringTable.Decode(860, 15672, 8);
        }

        public static string StringAt861() {
            return StringTable.Cache[861] ?? StringTable.Decode(861, 15680, 13);
        }

        public static string StringAt862() {
            return StringTable.Cache[862] ?? StringTable.Decode(862, 15693, 26);
        }

        public static string StringAt863() {
            return StringTable.Cache[863] ?? StringTable.Decode(863, 15719, 9);
        }

        public static string StringAt864() {
            return StringTable.Cache[864] ?? StringTable.Decode(864, 15728, 54);
        }

        /// <summary>
        /// Entry 865 uses 109 positions from 15782, ending at 15891. Entry 866 picks up from there
        /// with length 9.
        /// </summary>
        public static string StringAt865() {
            return StringTable.Cache[865] ?? StringTable.Decode(865, 15782, 109);
        }

        public static string StringAt866() {
            return StringTable.Cache[866] ?? StringTable.Decode(866, 15891, 9);
        }

        public static string StringAt867() {
            return StringTable.Cache[867] ?? StringTable.Decode(867, 15900, 16);
        }

        public static string StringAt868() {
            return StringTable.Cache[868] ?? StringTable.Decode(868, 15916, 31);
        }

        public static string StringAt869() {
            return StringTable.Cache[869] ?? StringTable.Decode(869, 15947, 32);
        }

        public static string StringAt870() {
            return StringTable.Cache[870] ?? StringTable.Decode(870, 15979, 41);
        }

        /// <summary>
        /// Entries 871 through 873 (53, 60 and 56 long) together cover 16020 to 16189.
        /// </summary>
        public static string StringAt871() {
            return StringTable.Cache[871] ?? StringTable.Decode(871, 16020, 53);
        }

        public static string StringAt872() {
            return StringTable.Cache[872] ?? StringTable.Decode(872, 16073, 60);
        }

        public static string StringAt873() {
            return StringTable.Cache[873] ?? StringTable.Decode(873, 16133, 56);
        }

        public static string StringAt874() {
            return StringTable.Cache[874] ?? StringTable.Decode(874, 16189, 41);
        }

        /// <summary>
        /// Entries 874 and 875 share length 41, placed at 16189 and 16230.
        /// </summary>
        public static string StringAt875() {
            return StringTable.Cache[875] ?? StringTable.Decode(875, 16230, 41);
        }

        public static string StringAt876() {
            return StringTable.Cache[876] ?? StringTable.Decode(876, 16271, 62);
        }

        public static string StringAt877() {
            return StringTable.Cache[877] ?? StringTable.Decode(877, 16333, 34);
        }

        /// <summary>
        /// Entry 878 runs 83 positions from 16367 to 16450.
        /// </summary>
        public static string StringAt878() {
            return StringTable.Cache[878] ?? StringTable.Decode(878, 16367, 83);
        }

        public static string StringAt879() {
            return StringTable.Cache[879] ?? StringTable.Decode(879, 16450, 6);
        }

        public static string StringAt880() {
            return StringTable.Cache[880] ?? StringTable.Decode(880, 16456, 13);
        }

        public static string StringAt881() {
            return StringTable.Cache[881] ?? StringTable.Decode(881, 16469, 29);
        }

        public static string StringAt882() {
            return StringTable.Cache[882] ?? StringTable.Decode(882, 16498, 24);
        }

        public static string StringAt883() {
            return StringTable.Cache[883] ?? StringTable.Decode(883, 16522, 14);
        }

        public static string StringAt884() {
            return StringTable.Cache[884] ?? StringTable.Decode(884, 16536, 26);
        }

        public static string StringAt885() {
            return StringTable.Cache[885] ?? StringTable.Decode(885, 16562, 20);
        }

        public static string StringAt886() {
            return StringTable.Cache[886] ?? StringTable.Decode(886, 16582, 15);
        }

        /// <summary>
        /// Entry 887 spans 55 positions from 16597, reaching 16652.
        /// </summary>
        public static string StringAt887() {
            return StringTable.Cache[887] ?? StringTable.Decode(887, 16597, 55);
        }

        public static string StringAt888() {
            return StringTable.Cache[888] ?? StringTable.Decode(888, 16652, 34);
        }

        public static string StringAt889() {
            return StringTable.Cache[889] ?? StringTable.Decode(889, 16686, 12);
        }

        public static string StringAt890() {
            return StringTable.Cache[890] ?? StringTable.Decode(890, 16698, 21);
        }

        public static string StringAt891() {
            return StringTable.Cache[891] ?? StringTable.Decode(891, 16719, 30);
        }

        public static string StringAt892() {
            return StringTable.Cache[892] ?? StringTable.Decode(892, 16749, 9);
        }

        /// <summary>
        /// At 76 positions, entry 893 covers 16758 to 16834, and entry 894's 50 more reach 16884.
        /// </summary>
        public static string StringAt893() {
            return StringTable.Cache[893] ?? StringTable.Decode(893, 16758, 76);
        }

        public static string StringAt894() {
            return StringTable.Cache[894] ?? StringTable.Decode(894, 16834, 50);
        }

        public static string StringAt895() {
            return StringTable.Cache[895] ?? StringTable.Decode(895, 16884, 13);
        }

        public static string StringAt896() {
            return StringTable.Cache[896] ?? StringTable.Decode(896, 16897, 36);
        }

        public static string StringAt897() {
            return StringTable.Cache[897] ?? StringTable.Decode(897, 16933, 22);
        }

        public static string StringAt898() {
            return StringTable.Cache[898] ?? StringTable.Decode(898, 16955, 6);
        }

        /// <summary>
        /// Entries 898 and 899 are each 6 long, at 16955 and 16961, so entry 900 starts at 16967.
        /// </summary>
        public static string StringAt899() {
            return StringTable.Cache[899] ?? StringTable.Decode(899, 16961, 6);
        }

        public static string StringAt900() {
            return StringTable.Cache[900] ?? StringTable.Decode(900, 16967, 10);
        }

        public static string StringAt901() {
            return StringTable.Cache[901] ?? StringTable.Decode(901, 16977, 25);
        }

        public static string StringAt902() {
            return StringTable.Cache[902] ?? StringTable.Decode(902, 17002, 24);
        }

        public static string StringAt903() {
            return StringTable.Cache[903] ?? StringTable.Decode(903, 17026, 17);
        }

        public static string StringAt904() {
            return StringTable.Cache[904] ?? StringTable.Decode(904, 17043, 11);
        }

        /// <summary>
        /// Entry 905 has length 4, from 17054 to 17058. Entry 906 then jumps to length 44.
        /// </summary>
        public static string StringAt905() {
            return StringTable.Cache[905] ?? StringTable.Decode(905, 17054, 4);
        }

        public static string StringAt906() {
            return StringTable.Cache[906] ?? StringTable.Decode(906, 17058, 44);
        }

        public static string StringAt907() {
            return StringTable.Cache[907] ?? StringTable.Decode(907, 17102, 41);
        }

        public static string StringAt908() {
            return StringTable.Cache[908] ?? StringTable.Decode(908, 17143, 20);
        }

        /// <summary>
        /// Entry 909 covers 17163 to 17203 with 40 positions.
        /// </summary>
        public static string StringAt909() {
            return StringTable.Cache[909] ?? StringTable.Decode(909, 17163, 40);
        }

        public static string StringAt910() {
            return StringTable.Cache[910] ?? StringTable.Decode(910, 17203, 19);
        }

        public static string StringAt911() {
            return StringTable.Cache[911] ?? StringTable.Decode(911, 17222, 9);
        }

        public static string StringAt912() {
            return StringTable.Cache[912] ?? StringTable.Decode(912, 17231, 20);
        }

        public static string StringAt913() {
            return StringTable.Cache[913] ?? StringTable.Decode(913, 17251, 7);
        }

        public static string StringAt914() {
            return StringTable.Cache[914] ?? StringTable.Decode(914, 17258, 41);
        }

        /// <summary>
        /// The 55 positions from 17299 end at 17354, entry 916's start.
        /// </summary>
        public static string StringAt915() {
            return StringTable.Cache[915] ?? StringTable.Decode(915, 17299, 55);
        }

        public static string StringAt916() {
            return StringTable.Cache[916] ?? StringTable.Decode(916, 17354, 22);
        }

        public static string StringAt917() {
            return StringTable.Cache[917] ?? StringTable.Decode(917, 17376, 6);
        }

        /// <summary>
        /// Entries 918 and 919 both have length 14, at 17382 and 17396, which brings entry 920 to
        /// 17410.
        /// </summary>
        public static string StringAt918() {
            return StringTable.Cache[918] ?? StringTable.Decode(918, 17382, 14);
        }

        public static string StringAt919() {
            return StringTable.Cache[919] ?? StringTable.Decode(919, 17396, 14);
        }

        public static string StringAt920() {
            return StringTable.Cache[920] ?? StringTable.Decode(920, 17410, 25);
        }

        public static string StringAt921() {
            return StringTable.Cache[921] ?? StringTable.Decode(921, 17435, 36);
        }

        /// <summary>
        /// Entries 922 and 923 each take 16, stepping from 17471 to 17487 and then to 17503.
        /// </summary>
        public static string StringAt922() {
            return StringTable.Cache[922] ?? StringTable.Decode(922, 17471, 16);
        }

        public static string StringAt923() {
            return StringTable.Cache[923] ?? StringTable.Decode(923, 17487, 16);
        }

        public static string StringAt924() {
            return StringTable.Cache[924] ?? StringTable.Decode(924, 17503, 8);
        }

        public static string StringAt925() {
            return StringTable.Cache[925] ?? StringTable.Decode(925, 17511, 32);
        }

        public static string StringAt926() {
            return StringTable.Cache[926] ?? StringTable.Decode(926, 17543, 7);
        }

        public static string StringAt927() {
            return StringTable.Cache[927] ?? StringTable.Decode(927, 17550, 9);
        }

        public static string StringAt928() {
            return StringTable.Cache[928] ?? StringTable.Decode(928, 17559, 20);
        }

        /// <summary>
        /// Entry 929 is 61 long, from 17579 to 17640.
        /// </summary>
        public static string StringAt929() {
            return StringTable.Cache[929] ?? StringTable.Decode(929, 17579, 61);
        }

        public static string StringAt930() {
            return StringTable.Cache[930] ?? StringTable.Decode(930, 17640, 22);
        }

        public static string StringAt931() {
            return StringTable.Cache[931] ?? StringTable.Decode(931, 17662, 28);
        }

        /// <summary>
        /// Entries 932 through 936 range from 39 to 74 in length and together span 17690 to 18011.
        /// </summary>
        public static string StringAt932() {
            return StringTable.Cache[932] ?? StringTable.Decode(932, 17690, 65);
        }

        public static string StringAt933() {
            return StringTable.Cache[933] ?? StringTable.Decode(933, 17755, 70);
        }

        public static string StringAt934() {
            return StringTable.Cache[934] ?? StringTable.Decode(934, 17825, 39);
        }

        public static string StringAt935() {
            return StringTable.Cache[935] ?? StringTable.Decode(935, 17864, 74);
        }

        public static string StringAt936() {
            return StringTable.Cache[936] ?? StringTable.Decode(936, 17938, 73);
        }

        public static string StringAt937() {
            return StringTable.Cache[937] ?? StringTable.Decode(937, 18011, 26);
        }

        public static string StringAt938() {
            return StringTable.Cache[938] ?? StringTable.Decode(938, 18037, 27);
        }

        /// <summary>
        /// Entry 939 takes 68 positions from 18064, reaching 18132.
        /// </summary>
        public static string StringAt939() {
            return StringTable.Cache[939] ?? StringTable.Decode(939, 18064, 68);
        }

        public static string StringAt940() {
            return StringTable.Cache[940] ?? StringTable.Decode(940, 18132, 48);
        }

        public static string StringAt941() {
            return StringTable.Cache[941] ?? StringTable.Decode(941, 18180, 45);
        }

        public static string StringAt942() {
            return StringTable.Cache[942] ?? StringTable.Decode(942, 18225, 26);
        }

        public static string StringAt943() {
            return StringTable.Cache[943] ?? StringTable.Decode(943, 18251, 55);
        }

        public static string StringAt944() {
            return StringTable.Cache[944] ?? StringTable.Decode(944, 18306, 59);
        }

        public static string StringAt945() {
            return StringTable.Cache[945] ?? StringTable.Decode(945, 18365, 31);
        }

        public static string StringAt946() {
            return StringTable.Cache[946] ?? StringTable.Decode(946, 18396, 32);
        }

        public static string StringAt947() {
            return StringTable.Cache[947] ?? StringTable.Decode(947, 18428, 35);
        }

        /// <summary>
        /// Entries 948 through 952 form a block of long entries (109, 108, 118, 125 and 91). The
        /// block starts at 18463 and ends at 19014.
        /// </summary>
        public static string StringAt948() {
            return StringTable.Cache[948] ?? StringTable.Decode(948, 18463, 109);
        }

        public static string StringAt949() {
            return StringTable.Cache[949] ?? StringTable.Decode(949, 18572, 108);
        }

        public static string StringAt950() {
            return StringTable.Cache[950] ?? StringTable.Decode(950, 18680, 118);
        }

        /// <summary>
        /// At 125 positions, entry 951 covers 18798 through 18922. Entry 952 begins at 18923.
        /// </summary>
        public static string StringAt951() {
            return StringTable.Cache[951] ?? StringTable.Decode(951, 18798, 125);
        }

        public static string StringAt952() {
            return StringTable.Cache[952] ?? StringTable.Decode(952, 18923, 91);
        }

        public static string StringAt953() {
            return StringTable.Cache[953] ?? StringTable.Decode(953, 19014, 31);
        }

        public static string StringAt954() {
            return StringTable.Cache[954] ?? StringTable.Decode(954, 19045, 43);
        }

        public static string StringAt955() {
            return StringTable.Cache[955] ?? StringTable.Decode(955, 19088, 69);
        }

        /// <summary>
        /// Entry 956 is the longest in this range at 149 positions, from 19157 to 19306.
        /// </summary>
        public static string StringAt956() {
            return StringTable.Cache[956] ?? StringTable.Decode(956, 19157, 149);
        }

        public static string StringAt957() {
            return StringTable.Cache[957] ?? StringTable.Decode(957, 19306, 20);
        }

        public static string StringAt958() {
            return StringTable.Cache[958] ?? StringTable.Decode(958, 19326, 22);
        }

        /// <summary>
        /// Entry 959 runs 96 positions from 19348 to 19444.
        /// </summary>
        public static string StringAt959() {
            return StringTable.Cache[959] ?? StringTable.Decode(959, 19348, 96);
        }

        /// <summary>
        /// Entries 960 and 961 take 142 and 139 positions, from 19444 to 19586 and then to 19725.
        /// </summary>
        public static string StringAt960() {
            return StringTable.Cache[960] ?? StringTable.Decode(960, 19444, 142);
        }

        public static string StringAt961() {
            return StringTable.Cache[961] ?? StringTable.Decode(961, 19586, 139);
        }

        public static string StringAt962() {
            return StringTable.Cache[962] ?? StringTable.Decode(962, 19725, 15);
        }

        public static string StringAt963() {
            return StringTable.Cache[963] ?? StringTable.Decode(963, 19740, 22);
        }

        /// <summary>
        /// Entry 964 is 140 long, from 19762 to 19902. Entry 965's 102 positions then reach 20004.
        /// </summary>
        public static string StringAt964() {
            return StringTable.Cache[964] ?? StringTable.Decode(964, 19762, 140);
        }

        public static string StringAt965() {
            return StringTable.Cache[965] ?? StringTable.Decode(965, 19902, 102);
        }

        public static string StringAt966() {
            return StringTable.Cache[966] ?? StringTable.Decode(966, 20004, 33);
        }

        /// <summary>
        /// Entry 967 uses 134 positions, from 20037 to 20171.
        /// </summary>
        public static string StringAt967() {
            return StringTable.Cache[967] ?? StringTable.Decode(967, 20037, 134);
        }

        public static string StringAt968() {
            return StringTable.Cache[968] ?? StringTable.Decode(968, 20171, 18);
        }

        /// <summary>
        /// Entries 969 through 971 (57, 58 and 55 long) cover 20189 to 20359.
        /// </summary>
        public static string StringAt969() {
            return StringTable.Cache[969] ?? StringTable.Decode(969, 20189, 57);
        }

        public static string StringAt970() {
            return StringTable.Cache[970] ?? StringTable.Decode(970, 20246, 58);
        }

        public static string StringAt971() {
            return StringTable.Cache[971] ?? StringTable.Decode(971, 20304, 55);
        }

        public static string StringAt972() {
            return StringTable.Cache[972] ?? StringTable.Decode(972, 20359, 14);
        }

        public static string StringAt973() {
            return StringTable.Cache[973] ?? StringTable.Decode(973, 20373, 35);
        }

        public static string StringAt974() {
            return StringTable.Cache[974] ?? StringTable.Decode(974, 20408, 17);
        }

        public static string StringAt975() {
            return StringTable.Cache[975] ?? StringTable.Decode(975, 20425, 18);
        }

        public static string StringAt976() {
            return StringTable.Cache[976] ?? StringTable.Decode(976, 20443, 8);
        }

        public static string StringAt977() {
            return StringTable.Cache[977] ?? StringTable.Decode(977, 20451, 9);
        }

        /// <summary>
        /// Entry 978 spans 20460 to 20511 with 51 positions.
        /// </summary>
        public static string StringAt978() {
            return StringTable.Cache[978] ?? StringTable.Decode(978, 20460, 51);
        }

        public static string StringAt979() {
            return StringTable.Cache[979] ?? StringTable.Decode(979, 20511, 24);
        }

        public static string StringAt980() {
            return StringTable.Cache[980] ?? StringTable.Decode(980, 20535, 54);
        }

        /// <summary>
        /// Entry 981 takes 124 positions from 20589, so entry 982 must start at 20713.
        /// </summary>
        public static string StringAt981() {
            return StringTable.Cache[981] ?? StringTable.Decode(981, 20589, 124);
        }

        public static string StringAt982() {
            return StringTable.Cache[982] ?? StringTable.Decode(982, 20713, 63);
        }

        /// <summary>
        /// Entry 983's 69 positions run from 20776 to 20845.
        /// </summary>
        public static string StringAt983() {
            return StringTable.Cache[983] ?? StringTable.Decode(983, 20776, 69);
        }

        public static string StringAt984() {
            return StringTable.Cache[984] ?? StringTable.Decode(984, 20845, 30);
        }

        public static string StringAt985() {
            return StringTable.Cache[985] ?? StringTable.Decode(985, 20875, 33);
        }

        public static string StringAt986() {
            return StringTable.Cache[986] ?? StringTable.Decode(986, 20908, 42);
        }

        public static string StringAt987() {
            return StringTable.Cache[987] ?? StringTable.Decode(987, 20950, 9);
        }

        public static string StringAt988() {
            return StringTable.Cache[988] ?? StringTable.Decode(988, 20959, 26);
        }

        public static string StringAt989() {
            return StringTable.Cache[989] ?? StringTable.Decode(989, 20985, 33);
        }

        /// <summary>
        /// Entry 990 covers 103 positions, from 21018 to 21121.
        /// </summary>
        public static string StringAt990() {
            return StringTable.Cache[990] ?? StringTable.Decode(990, 21018, 103);
        }

        public static string StringAt991() {
            return StringTable.Cache[991] ?? StringTable.Decode(991, 21121, 36);
        }

        public static string StringAt992() {
            return StringTable.Cache[992] ?? StringTable.Decode(992, 21157, 27);
        }

        public static string StringAt993() {
            return StringTable.Cache[993] ?? StringTable.Decode(993, 21184, 23);
        }

        /// <summary>
        /// Entry 994 is 4 long, running from 21207 to 21211.
        /// </summary>
        public static string StringAt994() {
            return StringTable.Cache[994] ?? StringTable.Decode(994, 21207, 4);
        }

        public static string StringAt995() {
            return StringTable.Cache[995] ?? StringTable.Decode(995, 21211, 17);
        }

        public static string StringAt996() {
            return StringTable.Cache[996] ?? StringTable.Decode(996, 21228, 15);
        }

        public static string StringAt997() {
            return StringTable.Cache[997] ?? StringTable.Decode(997, 21243, 23);
        }

        public static string StringAt998() {
            return StringTable.Cache[998] ?? StringTable.Decode(998, 21266, 11);
        }

        public static string StringAt999() {
            return StringTable.Cache[999] ?? StringTable.Decode(999, 21277, 14);
        }

        /// <summary>
        /// Entry 1000 starts at 21291, which is entry 999's 21277 plus 14. The move to a four-digit
        /// number changes only the name and index, not how the accessor works.
        /// </summary>
        public static string StringAt1000() {
            return StringTable.Cache[1000] ?? StringTable.Decode(1000, 21291, 5);
        }

        public static string StringAt1001() {
            return StringTable.Cache[1001] ?? StringTable.Decode(1001, 21296, 26);
        }

        public static string StringAt1002() {
            return StringTable.Cache[1002] ?? StringTable.Decode(1002, 21322, 34);
        }

        /// <summary>
        /// Entry 1003 runs from 21356 to 21391 (35 positions). Entry 1004 continues with 31 more.
        /// </summary>
        public static string StringAt1003() {
            return StringTable.Cache[1003] ?? StringTable.Decode(1003, 21356, 35);
        }

        public static string StringAt1004() {
            return StringTable.Cache[1004] ?? StringTable.Decode(1004, 21391, 31);
        }

        /// <summary>
        /// Entries 1005 and 1006 are each 29 long, at 21422 and 21451.
        /// </summary>
        public static string StringAt1005() {
            return StringTable.Cache[1005] ?? StringTable.Decode(1005, 21422, 29);
        }

        public static string StringAt1006() {
            return StringTable.Cache[1006] ?? StringTable.Decode(1006, 21451, 29);
        }

        public static string StringAt1007() {
            return StringTable.Cache[1007] ?? StringTable.Decode(1007, 21480, 30);
        }

        public static string StringAt1008() {
            return StringTable.Cache[1008] ?? StringTable.Decode(1008, 21510, 25);
        }

        /// <summary>
        /// Entries 1009 and 1010 share length 36, at 21535 and 21571, reaching 21607.
        /// </summary>
        public static string StringAt1009() {
            return StringTable.Cache[1009] ?? StringTable.Decode(1009, 21535, 36);
        }

        public static string StringAt1010() {
            return StringTable.Cache[1010] ?? StringTable.Decode(1010, 21571, 36);
        }

        public static string StringAt1011() {
            return StringTable.Cache[1011] ?? StringTable.Decode(1011, 21607, 29);
        }

        public static string StringAt1012() {
            return StringTable.Cache[1012] ?? StringTable.Decode(1012, 21636, 34);
        }

        /// <summary>
        /// Entry 1013 covers 21670 through 21707, with 38 positions.
        /// </summary>
        public static string StringAt1013() {
            return StringTable.Cache[1013] ?? StringTable.Decode(1013, 21670, 38);
        }

        public static string StringAt1014() {
            return StringTable.Cache[1014] ?? StringTable.Decode(1014, 21708, 28);
        }

        public static string StringAt1015() {
            return StringTable.Cache[1015] ?? StringTable.Decode(1015, 21736, 31);
        }

        public static string StringAt1016() {
            return StringTable.Cache[1016] ?? StringTable.Decode(1016, 21767, 34);
        }

        public static string StringAt1017() {
            return StringTable.Cache[1017] ?? StringTable.Decode(1017, 21801, 26);
        }

        public static string StringAt1018() {
            return StringTable.Cache[1018] ?? StringTable.Decode(1018, 21827, 35);
        }

        public static string StringAt1019() {
            return StringTable.Cache[1019] ?? StringTable.Decode(1019, 21862, 14);
        }

        /// <summary>
        /// Entries 1020 and 1021 each take 18, from 21876 to 21912.
        /// </summary>
        public static string StringAt1020() {
            return StringTable.Cache[1020] ?? StringTable.Decode(1020, 21876, 18);
        }

        public static string StringAt1021() {
            return StringTable.Cache[1021] ?? StringTable.Decode(1021, 21894, 18);
        }

        public static string StringAt1022() {
            return StringTable.Cache[1022] ?? StringTable.Decode(1022, 21912, 21);
        }

        /// <summary>
        /// Entries 1023 and 1024 both have length 26, placed at 21933 and 21959.
        /// </summary>
        public static string StringAt1023() {
            return StringTable.Cache[1023] ?? StringTable.Decode(1023, 21933, 26);
        }

        public static string StringAt1024() {
            return StringTable.Cache[1024] ?? StringTable.Decode(1024, 21959, 26);
        }

        public static string StringAt1025() {
            return StringTable.Cache[1025] ?? StringTable.Decode(1025, 21985, 20);
        }

        /// <summary>
        /// Entry 1026 is 4 long, from 22005 to 22009. Entry 1031, also 4 long, later sits at 22071.
        /// </summary>
        public static string StringAt1026() {
            return StringTable.Cache[1026] ?? StringTable.Decode(1026, 22005, 4);
        }

        public static string StringAt1027() {
            return StringTable.Cache[1027] ?? StringTable.Decode(1027, 22009, 15);
        }

        public static string StringAt1028() {
            return StringTable.Cache[1028] ?? StringTable.Decode(1028, 22024, 11);
        }

        public static string StringAt1029() {
            return StringTable.Cache[1029] ?? StringTable.Decode(1029, 22035, 18);
        }

        /// <summary>
        /// Entry 1030 follows entry 1029's 18 positions with 18 of its own, from 22053 to 22071.
        /// </summary>
        public static string StringAt1030() {
            return StringTable.Cache[1030] ?? StringTable.Decode(1030, 22053, 18);
        }

        public static string StringAt1031() {
            return StringTable.Cache[1031] ?? StringTable.Decode(1031, 22071, 4);
        }

        public static string StringAt1032() {
            return StringTable.Cache[1032] ?? StringTable.Decode(1032, 22075, 15);
        }

        public static string StringAt1033() {
            return StringTable.Cache[1033] ?? StringTable.Decode(1033, 22090, 22);
        }

        public static string StringAt1034() {
            return StringTable.Cache[1034] ?? StringTable.Decode(1034, 22112, 10);
        }

        public static string StringAt1035() {
            return StringTable.Cache[1035] ?? StringTable.Decode(1035, 22122, 9);
        }

        public static string StringAt1036() {
            return StringTable.Cache[1036] ?? StringTable.Decode(1036, 22131, 5);
        }

        /// <summary>
        /// Entry 1037 spans 27 positions, from 22136 to 22163.
        /// </summary>
        public static string StringAt1037() {
            return StringTable.Cache[1037] ?? StringTable.Decode(1037, 22136, 27);
        }

        public static string StringAt1038() {
            return StringTable.Cache[1038] ?? StringTable.Decode(1038, 22163, 15);
        }

        public static string StringAt1039() {
            return StringTable.Cache[1039] ?? StringTable.Decode(1039, 22178, 12);
        }

        public static string StringAt1040() {
            return StringTable.Cache[1040] ?? StringTable.Decode(1040, 22190, 7);
        }

        public static string StringAt1041() {
            return StringTable.Cache[1041] ?? StringTable.Decode(1041, 22197, 15);
        }

        public static string StringAt1042() {
            return StringTable.Cache[1042] ?? StringTable.Decode(1042, 22212, 20);
        }

        public static string StringAt1043() {
            return StringTable.Cache[1043] ?? StringTable.Decode(1043, 22232, 15);
        }

        public static string StringAt1044() {
            return StringTable.Cache[1044] ?? StringTable.Decode(1044, 22247, 19);
        }

        /// <summary>
        /// Entry 1045 is 6 long, from 22266 to 22272.
        /// </summary>
        public static string StringAt1045() {
            return StringTable.Cache[1045] ?? StringTable.Decode(1045, 22266, 6);
        }

        public static string StringAt1046() {
            return StringTable.Cache[1046] ?? StringTable.Decode(1046, 22272, 17);
        }

        public static string StringAt1047() {
            return StringTable.Cache[1047] ?? StringTable.Decode(1047, 22289, 8);
        }

        public static string StringAt1048() {
            return StringTable.Cache[1048] ?? StringTable.Decode(1048, 22297, 15);
        }

        public static string StringAt1049() {
            return StringTable.Cache[1049] ?? StringTable.Decode(1049, 22312, 10);
        }

        public static string StringAt1050() {
            return StringTable.Cache[1050] ?? StringTable.Decode(1050, 22322, 24);
        }

        public static string StringAt1051() {
            return StringTable.Cache[1051] ?? StringTable.Decode(1051, 22346, 13);
        }

        /// <summary>
        /// Entry 1052 spans 22359 to 22364 with 5 positions.
        /// </summary>
        public static string StringAt1052() {
            return StringTable.Cache[1052] ?? StringTable.Decode(1052, 22359, 5);
        }

        public static string StringAt1053() {
            return StringTable.Cache[1053] ?? StringTable.Decode(1053, 22364, 7);
        }

        public static string StringAt1054() {
            return StringTable.Cache[1054] ?? StringTable.Decode(1054, 22371, 26);
        }

        /// <summary>
        /// Entry 1055 covers 28 positions from 22397, reaching 22425.
        /// </summary>
        public static string StringAt1055() {
            return StringTable.Cache[1055] ?? StringTable.Decode(1055, 22397, 28);
        }

        public static string StringAt1056() {
            return StringTable.Cache[1056] ?? StringTable.Decode(1056, 22425, 16);
        }

        public static string StringAt1057() {
            return StringTable.Cache[1057] ?? StringTable.Decode(1057, 22441, 19);
        }

        public static string StringAt1058() {
            return StringTable.Cache[1058] ?? StringTable.Decode(1058, 22460, 24);
        }

        public static string StringAt1059() {
            return StringTable.Cache[1059] ?? StringTable.Decode(1059, 22484, 18);
        }

        public static string StringAt1060() {
            return StringTable.Cache[1060] ?? StringTable.Decode(1060, 22502, 9);
        }

        public static string StringAt1061() {
            return StringTable.Cache[1061] ?? StringTable.Decode(1061, 22511, 11);
        }

        /// <summary>
        /// Entry 1062 is 9 long, from 22522 to 22531. Entry 1063's 8 then reach 22539.
        /// </summary>
        public static string StringAt1062() {
            return StringTable.Cache[1062] ?? StringTable.Decode(1062, 22522, 9);
        }

        public static string StringAt1063() {
            return StringTable.Cache[1063] ?? StringTable.Decode(1063, 22531, 8);
        }

        public static string StringAt1064() {
            return StringTable.Cache[1064] ?? StringTable.Decode(1064, 22539, 23);
        }

        public static string StringAt1065() {
            return StringTable.Cache[1065] ?? StringTable.Decode(1065, 22562, 22);
        }

        /// <summary>
        /// Entry 1066 takes 24 positions from 22584 to 22608. Entry 1067 begins there.
        /// </summary>
        public static string StringAt1066() {
            return StringTable.Cache[1066] ?? StringTable.Decode(1066, 22584, 24);
        }

        public static string StringAt1067() {
            return StringTable.Cache[1067] ?? StringTable.Decode(1067, 22608, 10);
        }

        public static string StringAt1068() {
            return StringTable.Cache[1068] ?? StringTable.Decode(1068, 22618, 7);
        }

        public static string StringAt1069() {
            return StringTable.Cache[1069] ?? StringTable.Decode(1069, 22625, 15);
        }

        public static string StringAt1070() {
            return StringTable.Cache[1070] ?? StringTable.Decode(1070, 22640, 19);
        }

        public static string StringAt1071() {
            return StringTable.Cache[1071] ?? StringTable.Decode(1071, 22659, 16);
        }

        public static string StringAt1072() {
            return StringTable.Cache[1072] ?? StringTable.Decode(1072, 22675, 19);
        }

        /// <summary>
        /// Entries 1073 and 1074 take 14 and 13 positions, ending at 22721.
        /// </summary>
        public static string StringAt1073() {
            return StringTable.Cache[1073] ?? StringTable.Decode(1073, 22694, 14);
        }

        public static string StringAt1074() {
            return StringTable.Cache[1074] ?? StringTable.Decode(1074, 22708, 13);
        }

        public static string StringAt1075() {
            return StringTable.Cache[1075] ?? StringTable.Decode(1075, 22721, 7);
        }

        public static string StringAt1076() {
            return StringTable.Cache[1076] ?? StringTable.Decode(1076, 22728, 24);
        }

        public static string StringAt1077() {
            return StringTable.Cache[1077] ?? StringTable.Decode(1077, 22752, 11);
        }

        /// <summary>
        /// Entries 1078 through 1085 all have length 24, so their starts follow 22763 + 24 × (n −
        /// 1078). For entry 1078 that is 22763 itself.
        /// </summary>
        public static string StringAt1078() {
            return StringTable.Cache[1078] ?? StringTable.Decode(1078, 22763, 24);
        }

        public static string StringAt1079() {
            return StringTable.Cache[1079] ?? StringTable.Decode(1079, 22787, 24);
        }

        public static string StringAt1080() {
            return StringTable.Cache[1080] ?? StringTable.Decode(1080, 22811, 24);
        }

        /// <summary>
        /// The run formula at entry 1081 gives 22763 + 24 × 3 = 22835, the offset below.
        /// </summary>
        public static string StringAt1081() {
            return StringTable.Cache[1081] ?? StringTable.Decode(1081, 22835, 24);
        }

        public static string StringAt1082() {
            return StringTable.Cache[1082] ?? StringTable.Decode(1082, 22859, 24);
        }

        public static string StringAt1083() {
            return StringTable.Cache[1083] ?? StringTable.Decode(1083, 22883, 24);
        }

        public static string StringAt1084() {
            return StringTable.Cache[1084] ?? StringTable.Decode(1084, 22907, 24);
        }

        /// <summary>
        /// Entry 1085 closes the 24-long run at 22931 + 24 = 22955.
        /// </summary>
        public static string StringAt1085() {
            return StringTable.Cache[1085] ?? StringTable.Decode(1085, 22931, 24);
        }

        /// <summary>
        /// Entry 1086 is the last in this range. It starts at 22955 and its 25 positions end at
        /// 22980. To keep the chain unbroken, any entry after it would start at 22980.
        /// </summary>
        public static string StringAt1086() {
            return StringTable.Cache[1086] ?? StringTable.Decode(1086, 22955, 25);
        }
    }
}
