/*
 * Each static accessor in this part of StringTable returns its numbered string, entries 364 to
 * 727. Each one first reads the Cache slot with the same number and returns it when it is not
 * null. Otherwise it calls DecodeString with that number, a start and a length. The spans follow
 * one another with no gap or overlap: every start is the previous start plus the previous length,
 * running from 8766 to 13031. The length is 12 through entry 624 and 11 from entry 625 on, so a
 * changed length or start shifts the place of every later entry.
 */
namespace StringTables
{
    internal partial class StringTable
    {
        /// <summary>
        /// Entry 364 opens the chain at 8766 with length 12, so entry 365 starts at 8778.
        /// </summary>
        public static string GetCachedString364()
        {
            // The ?? returns Cache[364] whenever it is not null, so DecodeString runs only while
            // that slot holds null.
            return Cache[364] ?? DecodeString(364, 8766, 12);
        }

        public static string GetCachedString365()
        {
            return Cache[365] ?? DecodeString(365, 8778, 12);
        }

        /// <summary>
        /// Entry 366 decodes 8790 up to 8802, length 12, and entry 367 picks up at 8802.
        /// </summary>
        public static string GetCachedString366()
        {
            return Cache[366] ?? DecodeString(366, 8790, 12);
        }

        public static string GetCachedString367()
        {
            return Cache[367] ?? DecodeString(367, 8802, 12);
        }

        /// <summary>
        /// The span of entry 368 is start 8814 plus length 12, which gives 8826, the next start.
        /// </summary>
        public static string GetCachedString368()
        {
            return Cache[368] ?? DecodeString(368, 8814, 12);
        }

        public static string GetCachedString369()
        {
            return Cache[369] ?? DecodeString(369, 8826, 12);
        }

        /// <summary>
        /// A null Cache[370] sends 370, 8838 and 12 to DecodeString; a non-null slot is returned as
        /// it is.
        /// </summary>
        public static string GetCachedString370()
        {
            return Cache[370] ?? DecodeString(370, 8838, 12);
        }

        public static string GetCachedString371()
        {
            return Cache[371] ?? DecodeString(371, 8850, 12);
        }

        /// <summary>
        /// Entry 372 covers 8862 to 8874, and 8874 is where entry 373 begins.
        /// </summary>
        public static string GetCachedString372()
        {
            return Cache[372] ?? DecodeString(372, 8862, 12);
        }

        public static string GetCachedString373()
        {
            return Cache[373] ?? DecodeString(373, 8874, 12);
        }

        /// <summary>
        /// Entry 374 decodes 8886 up to 8898, length 12, and entry 375 picks up at 8898.
        /// </summary>
        public static string GetCachedString374()
        {
            return Cache[374] ?? DecodeString(374, 8886, 12);
        }

        public static string GetCachedString375()
        {
            return Cache[375] ?? DecodeString(375, 8898, 12);
        }

        /// <summary>
        /// The span of entry 376 is start 8910 plus length 12, which gives 8922, the next start.
        /// </summary>
        public static string GetCachedString376()
        {
            return Cache[376] ?? DecodeString(376, 8910, 12);
        }

        public static string GetCachedString377()
        {
            return Cache[377] ?? DecodeString(377, 8922, 12);
        }

        /// <summary>
        /// A null Cache[378] sends 378, 8934 and 12 to DecodeString; a non-null slot is returned as
        /// it is.
        /// </summary>
        public static string GetCachedString378()
        {
            return Cache[378] ?? DecodeString(378, 8934, 12);
        }

        public static string GetCachedString379()
        {
            return Cache[379] ?? DecodeString(379, 8946, 12);
        }

        /// <summary>
        /// Entry 380 covers 8958 to 8970, and 8970 is where entry 381 begins.
        /// </summary>
        public static string GetCachedString380()
        {
            return Cache[380] ?? DecodeString(380, 8958, 12);
        }

        public static string GetCachedString381()
        {
            return Cache[381] ?? DecodeString(381, 8970, 12);
        }

        /// <summary>
        /// Entry 382 decodes 8982 up to 8994, length 12, and entry 383 picks up at 8994.
        /// </summary>
        public static string GetCachedString382()
        {
            return Cache[382] ?? DecodeString(382, 8982, 12);
        }

        public static string GetCachedString383()
        {
            return Cache[383] ?? DecodeString(383, 8994, 12);
        }

        /// <summary>
        /// The span of entry 384 is start 9006 plus length 12, which gives 9018, the next start.
        /// </summary>
        public static string GetCachedString384()
        {
            return Cache[384] ?? DecodeString(384, 9006, 12);
        }

        public static string GetCachedString385()
        {
            return Cache[385] ?? DecodeString(385, 9018, 12);
        }

        /// <summary>
        /// A null Cache[386] sends 386, 9030 and 12 to DecodeString; a non-null slot is returned as
        /// it is.
        /// </summary>
        public static string GetCachedString386()
        {
            return Cache[386] ?? DecodeString(386, 9030, 12);
        }

        public static string GetCachedString387()
        {
            return Cache[387] ?? DecodeString(387, 9042, 12);
        }

        /// <summary>
        /// Entry 388 covers 9054 to 9066, and 9066 is where entry 389 begins.
        /// </summary>
        public static string GetCachedString388()
        {
            return Cache[388] ?? DecodeString(388, 9054, 12);
        }

        public static string GetCachedString389()
        {
            return Cache[389] ?? DecodeString(389, 9066, 12);
        }

        /// <summary>
        /// Entry 390 decodes 9078 up to 9090, length 12, and entry 391 picks up at 9090.
        /// </summary>
        public static string GetCachedString390()
        {
            return Cache[390] ?? DecodeString(390, 9078, 12);
        }

        public static string GetCachedString391()
        {
            return Cache[391] ?? DecodeString(391, 9090, 12);
        }

        /// <summary>
        /// The span of entry 392 is start 9102 plus length 12, which gives 9114, the next start.
        /// </summary>
        public static string GetCachedString392()
        {
            return Cache[392] ?? DecodeString(392, 9102, 12);
        }

        public static string GetCachedString393()
        {
            return Cache[393] ?? DecodeString(393, 9114, 12);
        }

        /// <summary>
        /// A null Cache[394] sends 394, 9126 and 12 to DecodeString; a non-null slot is returned as
        /// it is.
        /// </summary>
        public static string GetCachedString394()
        {
            return Cache[394] ?? DecodeString(394, 9126, 12);
        }

        public static string GetCachedString395()
        {
            return Cache[395] ?? DecodeString(395, 9138, 12);
        }

        /// <summary>
        /// Entry 396 covers 9150 to 9162, and 9162 is where entry 397 begins.
        /// </summary>
        public static string GetCachedString396()
        {
            return Cache[396] ?? DecodeString(396, 9150, 12);
        }

        public static string GetCachedString397()
        {
            return Cache[397] ?? DecodeString(397, 9162, 12);
        }

        /// <summary>
        /// Entry 398 decodes 9174 up to 9186, length 12, and entry 399 picks up at 9186.
        /// </summary>
        public static string GetCachedString398()
        {
            return Cache[398] ?? DecodeString(398, 9174, 12);
        }

        public static string GetCachedString399()
        {
            return Cache[399] ?? DecodeString(399, 9186, 12);
        }

        /// <summary>
        /// Worked check for entry 400: 8766 plus 12 times 36 entries gives start 9198, and the span
        /// ends at 9210.
        /// </summary>
        public static string GetCachedString400()
        {
            return Cache[400] ?? DecodeString(400, 9198, 12);
        }

        public static string GetCachedString401()
        {
            return Cache[401] ?? DecodeString(401, 9210, 12);
        }

        /// <summary>
        /// Entry 402 decodes 9222 up to 9234, length 12, and entry 403 picks up at 9234.
        /// </summary>
        public static string GetCachedString402()
        {
            return Cache[402] ?? DecodeString(402, 9222, 12);
        }

        public static string GetCachedString403()
        {
            return Cache[403] ?? DecodeString(403, 9234, 12);
        }

        /// <summary>
        /// The span of entry 404 is start 9246 plus length 12, which gives 9258, the next start.
        /// </summary>
        public static string GetCachedString404()
        {
            return Cache[404] ?? DecodeString(404, 9246, 12);
        }

        public static string GetCachedString405()
        {
            return Cache[405] ?? DecodeString(405, 9258, 12);
        }

        /// <summary>
        /// A null Cache[406] sends 406, 9270 and 12 to DecodeString; a non-null slot is returned as
        /// it is.
        /// </summary>
        public static string GetCachedString406()
        {
            return Cache[406] ?? DecodeString(406, 9270, 12);
        }

        public static string GetCachedString407()
        {
            return Cache[407] ?? DecodeString(407, 9282, 12);
        }

        /// <summary>
        /// Entry 408 covers 9294 to 9306, and 9306 is where entry 409 begins.
        /// </summary>
        public static string GetCachedString408()
        {
            return Cache[408] ?? DecodeString(408, 9294, 12);
        }

        public static string GetCachedString409()
        {
            return Cache[409] ?? DecodeString(409, 9306, 12);
        }

        /// <summary>
        /// Entry 410 decodes 9318 up to 9330, length 12, and entry 411 picks up at 9330.
        /// </summary>
        public static string GetCachedString410()
        {
            return Cache[410] ?? DecodeString(410, 9318, 12);
        }

        public static string GetCachedString411()
        {
            return Cache[411] ?? DecodeString(411, 9330, 12);
        }

        /// <summary>
        /// The span of entry 412 is start 9342 plus length 12, which gives 9354, the next start.
        /// </summary>
        public static string GetCachedString412()
        {
            return Cache[412] ?? DecodeString(412, 9342, 12);
        }

        public static string GetCachedString413()
        {
            return Cache[413] ?? DecodeString(413, 9354, 12);
        }

        /// <summary>
        /// A null Cache[414] sends 414, 9366 and 12 to DecodeString; a non-null slot is returned as
        /// it is.
        /// </summary>
        public static string GetCachedString414()
        {
            return Cache[414] ?? DecodeString(414, 9366, 12);
        }

        public static string GetCachedString415()
        {
            return Cache[415] ?? DecodeString(415, 9378, 12);
        }

        /// <summary>
        /// Entry 416 covers 9390 to 9402, and 9402 is where entry 417 begins.
        /// </summary>
        public static string GetCachedString416()
        {
            return Cache[416] ?? DecodeString(416, 9390, 12);
        }

        public static string GetCachedString417()
        {
            return Cache[417] ?? DecodeString(417, 9402, 12);
        }

        /// <summary>
        /// Entry 418 decodes 9414 up to 9426, length 12, and entry 419 picks up at 9426.
        /// </summary>
        public static string GetCachedString418()
        {
            return Cache[418] ?? DecodeString(418, 9414, 12);
        }

        public static string GetCachedString419()
        {
            return Cache[419] ?? DecodeString(419, 9426, 12);
        }

        /// <summary>
        /// The span of entry 420 is start 9438 plus length 12, which gives 9450, the next start.
        /// </summary>
        public static string GetCachedString420()
        {
            return Cache[420] ?? DecodeString(420, 9438, 12);
        }

        public static string GetCachedString421()
        {
            return Cache[421] ?? DecodeString(421, 9450, 12);
        }

        /// <summary>
        /// A null Cache[422] sends 422, 9462 and 12 to DecodeString; a non-null slot is returned as
        /// it is.
        /// </summary>
        public static string GetCachedString422()
        {
            return Cache[422] ?? DecodeString(422, 9462, 12);
        }

        public static string GetCachedString423()
        {
            return Cache[423] ?? DecodeString(423, 9474, 12);
        }

        /// <summary>
        /// Entry 424 covers 9486 to 9498, and 9498 is where entry 425 begins.
        /// </summary>
        public static string GetCachedString424()
        {
            return Cache[424] ?? DecodeString(424, 9486, 12);
        }

        public static string GetCachedString425()
        {
            return Cache[425] ?? DecodeString(425, 9498, 12);
        }

        /// <summary>
        /// Entry 426 decodes 9510 up to 9522, length 12, and entry 427 picks up at 9522.
        /// </summary>
        public static string GetCachedString426()
        {
            return Cache[426] ?? DecodeString(426, 9510, 12);
        }

        public static string GetCachedString427()
        {
            return Cache[427] ?? DecodeString(427, 9522, 12);
        }

        /// <summary>
        /// The span of entry 428 is start 9534 plus length 12, which gives 9546, the next start.
        /// </summary>
        public static string GetCachedString428()
        {
            return Cache[428] ?? DecodeString(428, 9534, 12);
        }

        public static string GetCachedString429()
        {
            return Cache[429] ?? DecodeString(429, 9546, 12);
        }

        /// <summary>
        /// A null Cache[430] sends 430, 9558 and 12 to DecodeString; a non-null slot is returned as
        /// it is.
        /// </summary>
        public static string GetCachedString430()
        {
            return Cache[430] ?? DecodeString(430, 9558, 12);
        }

        public static string GetCachedString431()
        {
            return Cache[431] ?? DecodeString(431, 9570, 12);
        }

        /// <summary>
        /// Entry 432 covers 9582 to 9594, and 9594 is where entry 433 begins.
        /// </summary>
        public static string GetCachedString432()
        {
            return Cache[432] ?? DecodeString(432, 9582, 12);
        }

        public static string GetCachedString433()
        {
            return Cache[433] ?? DecodeString(433, 9594, 12);
        }

        /// <summary>
        /// Entry 434 decodes 9606 up to 9618, length 12, and entry 435 picks up at 9618.
        /// </summary>
        public static string GetCachedString434()
        {
            return Cache[434] ?? DecodeString(434, 9606, 12);
        }

        public static string GetCachedString435()
        {
            return Cache[435] ?? DecodeString(435, 9618, 12);
        }

        /// <summary>
        /// The span of entry 436 is start 9630 plus length 12, which gives 9642, the next start.
        /// </summary>
        public static string GetCachedString436()
        {
            return Cache[436] ?? DecodeString(436, 9630, 12);
        }

        public static string GetCachedString437()
        {
            return Cache[437] ?? DecodeString(437, 9642, 12);
        }

        /// <summary>
        /// A null Cache[438] sends 438, 9654 and 12 to DecodeString; a non-null slot is returned as
        /// it is.
        /// </summary>
        public static string GetCachedString438()
        {
            return Cache[438] ?? DecodeString(438, 9654, 12);
        }

        public static string GetCachedString439()
        {
            return Cache[439] ?? DecodeString(439, 9666, 12);
        }

        /// <summary>
        /// Entry 440 covers 9678 to 9690, and 9690 is where entry 441 begins.
        /// </summary>
        public static string GetCachedString440()
        {
            return Cache[440] ?? DecodeString(440, 9678, 12);
        }

        public static string GetCachedString441()
        {
            return Cache[441] ?? DecodeString(441, 9690, 12);
        }

        /// <summary>
        /// Entry 442 decodes 9702 up to 9714, length 12, and entry 443 picks up at 9714.
        /// </summary>
        public static string GetCachedString442()
        {
            return Cache[442] ?? DecodeString(442, 9702, 12);
        }

        public static string GetCachedString443()
        {
            return Cache[443] ?? DecodeString(443, 9714, 12);
        }

        /// <summary>
        /// The span of entry 444 is start 9726 plus length 12, which gives 9738, the next start.
        /// </summary>
        public static string GetCachedString444()
        {
            return Cache[444] ?? DecodeString(444, 9726, 12);
        }

        public static string GetCachedString445()
        {
            return Cache[445] ?? DecodeString(445, 9738, 12);
        }

        /// <summary>
        /// A null Cache[446] sends 446, 9750 and 12 to DecodeString; a non-null slot is returned as
        /// it is.
        /// </summary>
        public static string GetCachedString446()
        {
            return Cache[446] ?? DecodeString(446, 9750, 12);
        }

        public static string GetCachedString447()
        {
            return Cache[447] ?? DecodeString(447, 9762, 12);
        }

        /// <summary>
        /// Entry 448 covers 9774 to 9786, and 9786 is where entry 449 begins.
        /// </summary>
        public static string GetCachedString448()
        {
            return Cache[448] ?? DecodeString(448, 9774, 12);
        }

        public static string GetCachedString449()
        {
            return Cache[449] ?? DecodeString(449, 9786, 12);
        }

        /// <summary>
        /// Worked check for entry 450: 8766 plus 12 times 86 entries gives start 9798, and the span
        /// ends at 9810.
        /// </summary>
        public static string GetCachedString450()
        {
            return Cache[450] ?? DecodeString(450, 9798, 12);
        }

        public static string GetCachedString451()
        {
            return Cache[451] ?? DecodeString(451, 9810, 12);
        }

        /// <summary>
        /// Entry 452 decodes 9822 up to 9834, length 12, and entry 453 picks up at 9834.
        /// </summary>
        public static string GetCachedString452()
        {
            return Cache[452] ?? DecodeString(452, 9822, 12);
        }

        public static string GetCachedString453()
        {
            return Cache[453] ?? DecodeString(453, 9834, 12);
        }

        /// <summary>
        /// The span of entry 454 is start 9846 plus length 12, which gives 9858, the next start.
        /// </summary>
        public static string GetCachedString454()
        {
            return Cache[454] ?? DecodeString(454, 9846, 12);
        }

        public static string GetCachedString455()
        {
            return Cache[455] ?? DecodeString(455, 9858, 12);
        }

        /// <summary>
        /// A null Cache[456] sends 456, 9870 and 12 to DecodeString; a non-null slot is returned as
        /// it is.
        /// </summary>
        public static string GetCachedString456()
        {
            return Cache[456] ?? DecodeString(456, 9870, 12);
        }

        public static string GetCachedString457()
        {
            return Cache[457] ?? DecodeString(457, 9882, 12);
        }

        /// <summary>
        /// Entry 458 covers 9894 to 9906, and 9906 is where entry 459 begins.
        /// </summary>
        public static string GetCachedString458()
        {
            return Cache[458] ?? DecodeString(458, 9894, 12);
        }

        public static string GetCachedString459()
        {
            return Cache[459] ?? DecodeString(459, 9906, 12);
        }

        /// <summary>
        /// Entry 460 decodes 9918 up to 9930, length 12, and entry 461 picks up at 9930.
        /// </summary>
        public static string GetCachedString460()
        {
            return Cache[460] ?? DecodeString(460, 9918, 12);
        }

        public static string GetCachedString461()
        {
            return Cache[461] ?? DecodeString(461, 9930, 12);
        }

        /// <summary>
        /// The span of entry 462 is start 9942 plus length 12, which gives 9954, the next start.
        /// </summary>
        public static string GetCachedString462()
        {
            return Cache[462] ?? DecodeString(462, 9942, 12);
        }

        public static string GetCachedString463()
        {
            return Cache[463] ?? DecodeString(463, 9954, 12);
        }

        /// <summary>
        /// A null Cache[464] sends 464, 9966 and 12 to DecodeString; a non-null slot is returned as
        /// it is.
        /// </summary>
        public static string GetCachedString464()
        {
            return Cache[464] ?? DecodeString(464, 9966, 12);
        }

        public static string GetCachedString465()
        {
            return Cache[465] ?? DecodeString(465, 9978, 12);
        }

        /// <summary>
        /// Entry 466 covers 9990 to 10002, and its end is the first start above 10000, where entry
        /// 467 begins.
        /// </summary>
        public static string GetCachedString466()
        {
            return Cache[466] ?? DecodeString(466, 9990, 12);
        }

        public static string GetCachedString467()
        {
            return Cache[467] ?? DecodeString(467, 10002, 12);
        }

        /// <summary>
        /// Entry 468 decodes 10014 up to 10026, length 12, and entry 469 picks up at 10026.
        /// </summary>
        public static string GetCachedString468()
        {
            return Cache[468] ?? DecodeString(468, 10014, 12);
        }

        public static string GetCachedString469()
        {
            return Cache[469] ?? DecodeString(469, 10026, 12);
        }

        /// <summary>
        /// The span of entry 470 is start 10038 plus length 12, which gives 10050, the next start.
        /// </summary>
        public static string GetCachedString470()
        {
            return Cache[470] ?? DecodeString(470, 10038, 12);
        }

        public static string GetCachedString471()
        {
            return Cache[471] ?? DecodeString(471, 10050, 12);
        }

        /// <summary>
        /// A null Cache[472] sends 472, 10062 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString472()
        {
            return Cache[472] ?? DecodeString(472, 10062, 12);
        }

        public static string GetCachedString473()
        {
            return Cache[473] ?? DecodeString(473, 10074, 12);
        }

        /// <summary>
        /// Entry 474 covers 10086 to 10098, and 10098 is where entry 475 begins.
        /// </summary>
        public static string GetCachedString474()
        {
            return Cache[474] ?? DecodeString(474, 10086, 12);
        }

        public static string GetCachedString475()
        {
            return Cache[475] ?? DecodeString(475, 10098, 12);
        }

        /// <summary>
        /// Entry 476 decodes 10110 up to 10122, length 12, and entry 477 picks up at 10122.
        /// </summary>
        public static string GetCachedString476()
        {
            return Cache[476] ?? DecodeString(476, 10110, 12);
        }

        public static string GetCachedString477()
        {
            return Cache[477] ?? DecodeString(477, 10122, 12);
        }

        /// <summary>
        /// The span of entry 478 is start 10134 plus length 12, which gives 10146, the next start.
        /// </summary>
        public static string GetCachedString478()
        {
            return Cache[478] ?? DecodeString(478, 10134, 12);
        }

        public static string GetCachedString479()
        {
            return Cache[479] ?? DecodeString(479, 10146, 12);
        }

        /// <summary>
        /// A null Cache[480] sends 480, 10158 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString480()
        {
            return Cache[480] ?? DecodeString(480, 10158, 12);
        }

        public static string GetCachedString481()
        {
            return Cache[481] ?? DecodeString(481, 10170, 12);
        }

        /// <summary>
        /// Entry 482 covers 10182 to 10194, and 10194 is where entry 483 begins.
        /// </summary>
        public static string GetCachedString482()
        {
            return Cache[482] ?? DecodeString(482, 10182, 12);
        }

        public static string GetCachedString483()
        {
            return Cache[483] ?? DecodeString(483, 10194, 12);
        }

        /// <summary>
        /// Entry 484 decodes 10206 up to 10218, length 12, and entry 485 picks up at 10218.
        /// </summary>
        public static string GetCachedString484()
        {
            return Cache[484] ?? DecodeString(484, 10206, 12);
        }

        public static string GetCachedString485()
        {
            return Cache[485] ?? DecodeString(485, 10218, 12);
        }

        /// <summary>
        /// The span of entry 486 is start 10230 plus length 12, which gives 10242, the next start.
        /// </summary>
        public static string GetCachedString486()
        {
            return Cache[486] ?? DecodeString(486, 10230, 12);
        }

        public static string GetCachedString487()
        {
            return Cache[487] ?? DecodeString(487, 10242, 12);
        }

        /// <summary>
        /// A null Cache[488] sends 488, 10254 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString488()
        {
            return Cache[488] ?? DecodeString(488, 10254, 12);
        }

        public static string GetCachedString489()
        {
            return Cache[489] ?? DecodeString(489, 10266, 12);
        }

        /// <summary>
        /// Entry 490 covers 10278 to 10290, and 10290 is where entry 491 begins.
        /// </summary>
        public static string GetCachedString490()
        {
            return Cache[490] ?? DecodeString(490, 10278, 12);
        }

        public static string GetCachedString491()
        {
            return Cache[491] ?? DecodeString(491, 10290, 12);
        }

        /// <summary>
        /// Entry 492 decodes 10302 up to 10314, length 12, and entry 493 picks up at 10314.
        /// </summary>
        public static string GetCachedString492()
        {
            return Cache[492] ?? DecodeString(492, 10302, 12);
        }

        public static string GetCachedString493()
        {
            return Cache[493] ?? DecodeString(493, 10314, 12);
        }

        /// <summary>
        /// The span of entry 494 is start 10326 plus length 12, which gives 10338, the next start.
        /// </summary>
        public static string GetCachedString494()
        {
            return Cache[494] ?? DecodeString(494, 10326, 12);
        }

        public static string GetCachedString495()
        {
            return Cache[495] ?? DecodeString(495, 10338, 12);
        }

        /// <summary>
        /// A null Cache[496] sends 496, 10350 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString496()
        {
            return Cache[496] ?? DecodeString(496, 10350, 12);
        }

        public static string GetCachedString497()
        {
            return Cache[497] ?? DecodeString(497, 10362, 12);
        }

        /// <summary>
        /// Entry 498 covers 10374 to 10386, and 10386 is where entry 499 begins.
        /// </summary>
        public static string GetCachedString498()
        {
            return Cache[498] ?? DecodeString(498, 10374, 12);
        }

        public static string GetCachedString499()
        {
            return Cache[499] ?? DecodeString(499, 10386, 12);
        }

        /// <summary>
        /// Worked check for entry 500: 8766 plus 12 times 136 entries gives start 10398, and the
        /// span ends at 10410.
        /// </summary>
        public static string GetCachedString500()
        {
            return Cache[500] ?? DecodeString(500, 10398, 12);
        }

        public static string GetCachedString501()
        {
            return Cache[501] ?? DecodeString(501, 10410, 12);
        }

        /// <summary>
        /// Entry 502 decodes 10422 up to 10434, length 12, and entry 503 picks up at 10434.
        /// </summary>
        public static string GetCachedString502()
        {
            return Cache[502] ?? DecodeString(502, 10422, 12);
        }

        public static string GetCachedString503()
        {
            return Cache[503] ?? DecodeString(503, 10434, 12);
        }

        /// <summary>
        /// The span of entry 504 is start 10446 plus length 12, which gives 10458, the next start.
        /// </summary>
        public static string GetCachedString504()
        {
            return Cache[504] ?? DecodeString(504, 10446, 12);
        }

        public static string GetCachedString505()
        {
            return Cache[505] ?? DecodeString(505, 10458, 12);
        }

        /// <summary>
        /// A null Cache[506] sends 506, 10470 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString506()
        {
            return Cache[506] ?? DecodeString(506, 10470, 12);
        }

        public static string GetCachedString507()
        {
            return Cache[507] ?? DecodeString(507, 10482, 12);
        }

        /// <summary>
        /// Entry 508 covers 10494 to 10506, and 10506 is where entry 509 begins.
        /// </summary>
        public static string GetCachedString508()
        {
            return Cache[508] ?? DecodeString(508, 10494, 12);
        }

        public static string GetCachedString509()
        {
            return Cache[509] ?? DecodeString(509, 10506, 12);
        }

        /// <summary>
        /// Entry 510 decodes 10518 up to 10530, length 12, and entry 511 picks up at 10530.
        /// </summary>
        public static string GetCachedString510()
        {
            return Cache[510] ?? DecodeString(510, 10518, 12);
        }

        public static string GetCachedString511()
        {
            return Cache[511] ?? DecodeString(511, 10530, 12);
        }

        /// <summary>
        /// The span of entry 512 is start 10542 plus length 12, which gives 10554, the next start.
        /// </summary>
        public static string GetCachedString512()
        {
            return Cache[512] ?? DecodeString(512, 10542, 12);
        }

        public static string GetCachedString513()
        {
            return Cache[513] ?? DecodeString(513, 10554, 12);
        }

        /// <summary>
        /// A null Cache[514] sends 514, 10566 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString514()
        {
            return Cache[514] ?? DecodeString(514, 10566, 12);
        }

        public static string GetCachedString515()
        {
            return Cache[515] ?? DecodeString(515, 10578, 12);
        }

        /// <summary>
        /// Entry 516 covers 10590 to 10602, and 10602 is where entry 517 begins.
        /// </summary>
        public static string GetCachedString516()
        {
            return Cache[516] ?? DecodeString(516, 10590, 12);
        }

        public static string GetCachedString517()
        {
            return Cache[517] ?? DecodeString(517, 10602, 12);
        }

        /// <summary>
        /// Entry 518 decodes 10614 up to 10626, length 12, and entry 519 picks up at 10626.
        /// </summary>
        public static string GetCachedString518()
        {
            return Cache[518] ?? DecodeString(518, 10614, 12);
        }

        public static string GetCachedString519()
        {
            return Cache[519] ?? DecodeString(519, 10626, 12);
        }

        /// <summary>
        /// The span of entry 520 is start 10638 plus length 12, which gives 10650, the next start.
        /// </summary>
        public static string GetCachedString520()
        {
            return Cache[520] ?? DecodeString(520, 10638, 12);
        }

        public static string GetCachedString521()
        {
            return Cache[521] ?? DecodeString(521, 10650, 12);
        }

        /// <summary>
        /// A null Cache[522] sends 522, 10662 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString522()
        {
            return Cache[522] ?? DecodeString(522, 10662, 12);
        }

        public static string GetCachedString523()
        {
            return Cache[523] ?? DecodeString(523, 10674, 12);
        }

        /// <summary>
        /// Entry 524 covers 10686 to 10698, and 10698 is where entry 525 begins.
        /// </summary>
        public static string GetCachedString524()
        {
            return Cache[524] ?? DecodeString(524, 10686, 12);
        }

        public static string GetCachedString525()
        {
            return Cache[525] ?? DecodeString(525, 10698, 12);
        }

        /// <summary>
        /// Entry 526 decodes 10710 up to 10722, length 12, and entry 527 picks up at 10722.
        /// </summary>
        public static string GetCachedString526()
        {
            return Cache[526] ?? DecodeString(526, 10710, 12);
        }

        public static string GetCachedString527()
        {
            return Cache[527] ?? DecodeString(527, 10722, 12);
        }

        /// <summary>
        /// The span of entry 528 is start 10734 plus length 12, which gives 10746, the next start.
        /// </summary>
        public static string GetCachedString528()
        {
            return Cache[528] ?? DecodeString(528, 10734, 12);
        }

        public static string GetCachedString529()
        {
            return Cache[529] ?? DecodeString(529, 10746, 12);
        }

        /// <summary>
        /// A null Cache[530] sends 530, 10758 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString530()
        {
            return Cache[530] ?? DecodeString(530, 10758, 12);
        }

        public static string GetCachedString531()
        {
            return Cache[531] ?? DecodeString(531, 10770, 12);
        }

        /// <summary>
        /// Entry 532 covers 10782 to 10794, and 10794 is where entry 533 begins.
        /// </summary>
        public static string GetCachedString532()
        {
            return Cache[532] ?? DecodeString(532, 10782, 12);
        }

        public static string GetCachedString533()
        {
            return Cache[533] ?? DecodeString(533, 10794, 12);
        }

        /// <summary>
        /// Entry 534 decodes 10806 up to 10818, length 12, and entry 535 picks up at 10818.
        /// </summary>
        public static string GetCachedString534()
        {
            return Cache[534] ?? DecodeString(534, 10806, 12);
        }

        public static string GetCachedString535()
        {
            return Cache[535] ?? DecodeString(535, 10818, 12);
        }

        /// <summary>
        /// The span of entry 536 is start 10830 plus length 12, which gives 10842, the next start.
        /// </summary>
        public static string GetCachedString536()
        {
            return Cache[536] ?? DecodeString(536, 10830, 12);
        }

        public static string GetCachedString537()
        {
            return Cache[537] ?? DecodeString(537, 10842, 12);
        }

        /// <summary>
        /// A null Cache[538] sends 538, 10854 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString538()
        {
            return Cache[538] ?? DecodeString(538, 10854, 12);
        }

        public static string GetCachedString539()
        {
            return Cache[539] ?? DecodeString(539, 10866, 12);
        }

        /// <summary>
        /// Entry 540 covers 10878 to 10890, and 10890 is where entry 541 begins.
        /// </summary>
        public static string GetCachedString540()
        {
            return Cache[540] ?? DecodeString(540, 10878, 12);
        }

        public static string GetCachedString541()
        {
            return Cache[541] ?? DecodeString(541, 10890, 12);
        }

        /// <summary>
        /// Entry 542 decodes 10902 up to 10914, length 12, and entry 543 picks up at 10914.
        /// </summary>
        public static string GetCachedString542()
        {
            return Cache[542] ?? DecodeString(542, 10902, 12);
        }

        public static string GetCachedString543()
        {
            return Cache[543] ?? DecodeString(543, 10914, 12);
        }

        /// <summary>
        /// The span of entry 544 is start 10926 plus length 12, which gives 10938, the next start.
        /// </summary>
        public static string GetCachedString544()
        {
            return Cache[544] ?? DecodeString(544, 10926, 12);
        }

        public static string GetCachedString545()
        {
            return Cache[545] ?? DecodeString(545, 10938, 12);
        }

        /// <summary>
        /// A null Cache[546] sends 546, 10950 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString546()
        {
            return Cache[546] ?? DecodeString(546, 10950, 12);
        }

        public static string GetCachedString547()
        {
            return Cache[547] ?? DecodeString(547, 10962, 12);
        }

        /// <summary>
        /// Entry 548 covers 10974 to 10986, and 10986 is where entry 549 begins.
        /// </summary>
        public static string GetCachedString548()
        {
            return Cache[548] ?? DecodeString(548, 10974, 12);
        }

        public static string GetCachedString549()
        {
            return Cache[549] ?? DecodeString(549, 10986, 12);
        }

        /// <summary>
        /// Worked check for entry 550: 8766 plus 12 times 186 entries gives start 10998, and the
        /// span ends at 11010.
        /// </summary>
        public static string GetCachedString550()
        {
            return Cache[550] ?? DecodeString(550, 10998, 12);
        }

        public static string GetCachedString551()
        {
            return Cache[551] ?? DecodeString(551, 11010, 12);
        }

        /// <summary>
        /// Entry 552 decodes 11022 up to 11034, length 12, and entry 553 picks up at 11034.
        /// </summary>
        public static string GetCachedString552()
        {
            return Cache[552] ?? DecodeString(552, 11022, 12);
        }

        public static string GetCachedString553()
        {
            return Cache[553] ?? DecodeString(553, 11034, 12);
        }

        /// <summary>
        /// The span of entry 554 is start 11046 plus length 12, which gives 11058, the next start.
        /// </summary>
        public static string GetCachedString554()
        {
            return Cache[554] ?? DecodeString(554, 11046, 12);
        }

        public static string GetCachedString555()
        {
            return Cache[555] ?? DecodeString(555, 11058, 12);
        }

        /// <summary>
        /// A null Cache[556] sends 556, 11070 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString556()
        {
            return Cache[556] ?? DecodeString(556, 11070, 12);
        }

        public static string GetCachedString557()
        {
            return Cache[557] ?? DecodeString(557, 11082, 12);
        }

        /// <summary>
        /// Entry 558 covers 11094 to 11106, and 11106 is where entry 559 begins.
        /// </summary>
        public static string GetCachedString558()
        {
            return Cache[558] ?? DecodeString(558, 11094, 12);
        }

        public static string GetCachedString559()
        {
            return Cache[559] ?? DecodeString(559, 11106, 12);
        }

        /// <summary>
        /// Entry 560 decodes 11118 up to 11130, length 12, and entry 561 picks up at 11130.
        /// </summary>
        public static string GetCachedString560()
        {
            return Cache[560] ?? DecodeString(560, 11118, 12);
        }

        public static string GetCachedString561()
        {
            return Cache[561] ?? DecodeString(561, 11130, 12);
        }

        /// <summary>
        /// The span of entry 562 is start 11142 plus length 12, which gives 11154, the next start.
        /// </summary>
        public static string GetCachedString562()
        {
            return Cache[562] ?? DecodeString(562, 11142, 12);
        }

        public static string GetCachedString563()
        {
            return Cache[563] ?? DecodeString(563, 11154, 12);
        }

        /// <summary>
        /// A null Cache[564] sends 564, 11166 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString564()
        {
            return Cache[564] ?? DecodeString(564, 11166, 12);
        }

        public static string GetCachedString565()
        {
            return Cache[565] ?? DecodeString(565, 11178, 12);
        }

        /// <summary>
        /// Entry 566 covers 11190 to 11202, and 11202 is where entry 567 begins.
        /// </summary>
        public static string GetCachedString566()
        {
            return Cache[566] ?? DecodeString(566, 11190, 12);
        }

        public static string GetCachedString567()
        {
            return Cache[567] ?? DecodeString(567, 11202, 12);
        }

        /// <summary>
        /// Entry 568 decodes 11214 up to 11226, length 12, and entry 569 picks up at 11226.
        /// </summary>
        public static string GetCachedString568()
        {
            return Cache[568] ?? DecodeString(568, 11214, 12);
        }

        public static string GetCachedString569()
        {
            return Cache[569] ?? DecodeString(569, 11226, 12);
        }

        /// <summary>
        /// The span of entry 570 is start 11238 plus length 12, which gives 11250, the next start.
        /// </summary>
        public static string GetCachedString570()
        {
            return Cache[570] ?? DecodeString(570, 11238, 12);
        }

        public static string GetCachedString571()
        {
            return Cache[571] ?? DecodeString(571, 11250, 12);
        }

        /// <summary>
        /// A null Cache[572] sends 572, 11262 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString572()
        {
            return Cache[572] ?? DecodeString(572, 11262, 12);
        }

        public static string GetCachedString573()
        {
            return Cache[573] ?? DecodeString(573, 11274, 12);
        }

        /// <summary>
        /// Entry 574 covers 11286 to 11298, and 11298 is where entry 575 begins.
        /// </summary>
        public static string GetCachedString574()
        {
            return Cache[574] ?? DecodeString(574, 11286, 12);
        }

        public static string GetCachedString575()
        {
            return Cache[575] ?? DecodeString(575, 11298, 12);
        }

        /// <summary>
        /// Entry 576 decodes 11310 up to 11322, length 12, and entry 577 picks up at 11322.
        /// </summary>
        public static string GetCachedString576()
        {
            return Cache[576] ?? DecodeString(576, 11310, 12);
        }

        public static string GetCachedString577()
        {
            return Cache[577] ?? DecodeString(577, 11322, 12);
        }

        /// <summary>
        /// The span of entry 578 is start 11334 plus length 12, which gives 11346, the next start.
        /// </summary>
        public static string GetCachedString578()
        {
            return Cache[578] ?? DecodeString(578, 11334, 12);
        }

        public static string GetCachedString579()
        {
            return Cache[579] ?? DecodeString(579, 11346, 12);
        }

        /// <summary>
        /// A null Cache[580] sends 580, 11358 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString580()
        {
            return Cache[580] ?? DecodeString(580, 11358, 12);
        }

        public static string GetCachedString581()
        {
            return Cache[581] ?? DecodeString(581, 11370, 12);
        }

        /// <summary>
        /// Entry 582 covers 11382 to 11394, and 11394 is where entry 583 begins.
        /// </summary>
        public static string GetCachedString582()
        {
            return Cache[582] ?? DecodeString(582, 11382, 12);
        }

        public static string GetCachedString583()
        {
            return Cache[583] ?? DecodeString(583, 11394, 12);
        }

        /// <summary>
        /// Entry 584 decodes 11406 up to 11418, length 12, and entry 585 picks up at 11418.
        /// </summary>
        public static string GetCachedString584()
        {
            return Cache[584] ?? DecodeString(584, 11406, 12);
        }

        public static string GetCachedString585()
        {
            return Cache[585] ?? DecodeString(585, 11418, 12);
        }

        /// <summary>
        /// The span of entry 586 is start 11430 plus length 12, which gives 11442, the next start.
        /// </summary>
        public static string GetCachedString586()
        {
            return Cache[586] ?? DecodeString(586, 11430, 12);
        }

        public static string GetCachedString587()
        {
            return Cache[587] ?? DecodeString(587, 11442, 12);
        }

        /// <summary>
        /// A null Cache[588] sends 588, 11454 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString588()
        {
            return Cache[588] ?? DecodeString(588, 11454, 12);
        }

        public static string GetCachedString589()
        {
            return Cache[589] ?? DecodeString(589, 11466, 12);
        }

        /// <summary>
        /// Entry 590 covers 11478 to 11490, and 11490 is where entry 591 begins.
        /// </summary>
        public static string GetCachedString590()
        {
            return Cache[590] ?? DecodeString(590, 11478, 12);
        }

        public static string GetCachedString591()
        {
            return Cache[591] ?? DecodeString(591, 11490, 12);
        }

        /// <summary>
        /// Entry 592 decodes 11502 up to 11514, length 12, and entry 593 picks up at 11514.
        /// </summary>
        public static string GetCachedString592()
        {
            return Cache[592] ?? DecodeString(592, 11502, 12);
        }

        public static string GetCachedString593()
        {
            return Cache[593] ?? DecodeString(593, 11514, 12);
        }

        /// <summary>
        /// The span of entry 594 is start 11526 plus length 12, which gives 11538, the next start.
        /// </summary>
        public static string GetCachedString594()
        {
            return Cache[594] ?? DecodeString(594, 11526, 12);
        }

        public static string GetCachedString595()
        {
            return Cache[595] ?? DecodeString(595, 11538, 12);
        }

        /// <summary>
        /// A null Cache[596] sends 596, 11550 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString596()
        {
            return Cache[596] ?? DecodeString(596, 11550, 12);
        }

        public static string GetCachedString597()
        {
            return Cache[597] ?? DecodeString(597, 11562, 12);
        }

        /// <summary>
        /// Entry 598 covers 11574 to 11586, and 11586 is where entry 599 begins.
        /// </summary>
        public static string GetCachedString598()
        {
            return Cache[598] ?? DecodeString(598, 11574, 12);
        }

        public static string GetCachedString599()
        {
            return Cache[599] ?? DecodeString(599, 11586, 12);
        }

        /// <summary>
        /// Worked check for entry 600: 8766 plus 12 times 236 entries gives start 11598, and the
        /// span ends at 11610.
        /// </summary>
        public static string GetCachedString600()
        {
            return Cache[600] ?? DecodeString(600, 11598, 12);
        }

        public static string GetCachedString601()
        {
            return Cache[601] ?? DecodeString(601, 11610, 12);
        }

        /// <summary>
        /// Entry 602 decodes 11622 up to 11634, length 12, and entry 603 picks up at 11634.
        /// </summary>
        public static string GetCachedString602()
        {
            return Cache[602] ?? DecodeString(602, 11622, 12);
        }

        public static string GetCachedString603()
        {
            return Cache[603] ?? DecodeString(603, 11634, 12);
        }

        /// <summary>
        /// The span of entry 604 is start 11646 plus length 12, which gives 11658, the next start.
        /// </summary>
        public static string GetCachedString604()
        {
            return Cache[604] ?? DecodeString(604, 11646, 12);
        }

        public static string GetCachedString605()
        {
            return Cache[605] ?? DecodeString(605, 11658, 12);
        }

        /// <summary>
        /// A null Cache[606] sends 606, 11670 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString606()
        {
            return Cache[606] ?? DecodeString(606, 11670, 12);
        }

        public static string GetCachedString607()
        {
            return Cache[607] ?? DecodeString(607, 11682, 12);
        }

        /// <summary>
        /// Entry 608 covers 11694 to 11706, and 11706 is where entry 609 begins.
        /// </summary>
        public static string GetCachedString608()
        {
            return Cache[608] ?? DecodeString(608, 11694, 12);
        }

        public static string GetCachedString609()
        {
            return Cache[609] ?? DecodeString(609, 11706, 12);
        }

        /// <summary>
        /// Entry 610 decodes 11718 up to 11730, length 12, and entry 611 picks up at 11730.
        /// </summary>
        public static string GetCachedString610()
        {
            return Cache[610] ?? DecodeString(610, 11718, 12);
        }

        public static string GetCachedString611()
        {
            return Cache[611] ?? DecodeString(611, 11730, 12);
        }

        /// <summary>
        /// The span of entry 612 is start 11742 plus length 12, which gives 11754, the next start.
        /// </summary>
        public static string GetCachedString612()
        {
            return Cache[612] ?? DecodeString(612, 11742, 12);
        }

        public static string GetCachedString613()
        {
            return Cache[613] ?? DecodeString(613, 11754, 12);
        }

        /// <summary>
        /// A null Cache[614] sends 614, 11766 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString614()
        {
            return Cache[614] ?? DecodeString(614, 11766, 12);
        }

        public static string GetCachedString615()
        {
            return Cache[615] ?? DecodeString(615, 11778, 12);
        }

        /// <summary>
        /// Entry 616 covers 11790 to 11802, and 11802 is where entry 617 begins.
        /// </summary>
        public static string GetCachedString616()
        {
            return Cache[616] ?? DecodeString(616, 11790, 12);
        }

        public static string GetCachedString617()
        {
            return Cache[617] ?? DecodeString(617, 11802, 12);
        }

        /// <summary>
        /// Entry 618 decodes 11814 up to 11826, length 12, and entry 619 picks up at 11826.
        /// </summary>
        public static string GetCachedString618()
        {
            return Cache[618] ?? DecodeString(618, 11814, 12);
        }

        public static string GetCachedString619()
        {
            return Cache[619] ?? DecodeString(619, 11826, 12);
        }

        /// <summary>
        /// The span of entry 620 is start 11838 plus length 12, which gives 11850, the next start.
        /// </summary>
        public static string GetCachedString620()
        {
            return Cache[620] ?? DecodeString(620, 11838, 12);
        }

        public static string GetCachedString621()
        {
            return Cache[621] ?? DecodeString(621, 11850, 12);
        }

        /// <summary>
        /// A null Cache[622] sends 622, 11862 and 12 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString622()
        {
            return Cache[622] ?? DecodeString(622, 11862, 12);
        }

        public static string GetCachedString623()
        {
            return Cache[623] ?? DecodeString(623, 11874, 12);
        }

        /// <summary>
        /// Entry 624 is the last span of length 12: 8766 plus 12 times 260 gives start 11886,
        /// ending at 11898.
        /// </summary>
        public static string GetCachedString624()
        {
            return Cache[624] ?? DecodeString(624, 11886, 12);
        }

        /// <summary>
        /// From entry 625 on the length drops to 11; this span still starts at 11898, right where
        /// entry 624 ends.
        /// </summary>
        public static string GetCachedString625()
        {
            // With length 11 the spans now advance by 11 per entry, so entry 626 starts at 11909.
            return Cache[625] ?? DecodeString(625, 11898, 11);
        }

        /// <summary>
        /// Entry 626 decodes 11909 up to 11920, length 11, and entry 627 picks up at 11920.
        /// </summary>
        public static string GetCachedString626()
        {
            return Cache[626] ?? DecodeString(626, 11909, 11);
        }

        public static string GetCachedString627()
        {
            return Cache[627] ?? DecodeString(627, 11920, 11);
        }

        /// <summary>
        /// The span of entry 628 is start 11931 plus length 11, which gives 11942, the next start.
        /// </summary>
        public static string GetCachedString628()
        {
            return Cache[628] ?? DecodeString(628, 11931, 11);
        }

        public static string GetCachedString629()
        {
            return Cache[629] ?? DecodeString(629, 11942, 11);
        }

        /// <summary>
        /// A null Cache[630] sends 630, 11953 and 11 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString630()
        {
            return Cache[630] ?? DecodeString(630, 11953, 11);
        }

        public static string GetCachedString631()
        {
            return Cache[631] ?? DecodeString(631, 11964, 11);
        }

        /// <summary>
        /// Entry 632 covers 11975 to 11986, and 11986 is where entry 633 begins.
        /// </summary>
        public static string GetCachedString632()
        {
            return Cache[632] ?? DecodeString(632, 11975, 11);
        }

        public static string GetCachedString633()
        {
            return Cache[633] ?? DecodeString(633, 11986, 11);
        }

        /// <summary>
        /// Entry 634 decodes 11997 up to 12008, length 11, and entry 635 picks up at 12008.
        /// </summary>
        public static string GetCachedString634()
        {
            return Cache[634] ?? DecodeString(634, 11997, 11);
        }

        public static string GetCachedString635()
        {
            return Cache[635] ?? DecodeString(635, 12008, 11);
        }

        /// <summary>
        /// The span of entry 636 is start 12019 plus length 11, which gives 12030, the next start.
        /// </summary>
        public static string GetCachedString636()
        {
            return Cache[636] ?? DecodeString(636, 12019, 11);
        }

        public static string GetCachedString637()
        {
            return Cache[637] ?? DecodeString(637, 12030, 11);
        }

        /// <summary>
        /// A null Cache[638] sends 638, 12041 and 11 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString638()
        {
            return Cache[638] ?? DecodeString(638, 12041, 11);
        }

        public static string GetCachedString639()
        {
            return Cache[639] ?? DecodeString(639, 12052, 11);
        }

        /// <summary>
        /// Entry 640 covers 12063 to 12074, and 12074 is where entry 641 begins.
        /// </summary>
        public static string GetCachedString640()
        {
            return Cache[640] ?? DecodeString(640, 12063, 11);
        }

        public static string GetCachedString641()
        {
            return Cache[641] ?? DecodeString(641, 12074, 11);
        }

        /// <summary>
        /// Entry 642 decodes 12085 up to 12096, length 11, and entry 643 picks up at 12096.
        /// </summary>
        public static string GetCachedString642()
        {
            return Cache[642] ?? DecodeString(642, 12085, 11);
        }

        public static string GetCachedString643()
        {
            return Cache[643] ?? DecodeString(643, 12096, 11);
        }

        /// <summary>
        /// The span of entry 644 is start 12107 plus length 11, which gives 12118, the next start.
        /// </summary>
        public static string GetCachedString644()
        {
            return Cache[644] ?? DecodeString(644, 12107, 11);
        }

        public static string GetCachedString645()
        {
            return Cache[645] ?? DecodeString(645, 12118, 11);
        }

        /// <summary>
        /// A null Cache[646] sends 646, 12129 and 11 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString646()
        {
            return Cache[646] ?? DecodeString(646, 12129, 11);
        }

        public static string GetCachedString647()
        {
            return Cache[647] ?? DecodeString(647, 12140, 11);
        }

        /// <summary>
        /// Entry 648 covers 12151 to 12162, and 12162 is where entry 649 begins.
        /// </summary>
        public static string GetCachedString648()
        {
            return Cache[648] ?? DecodeString(648, 12151, 11);
        }

        public static string GetCachedString649()
        {
            return Cache[649] ?? DecodeString(649, 12162, 11);
        }

        /// <summary>
        /// Worked check for entry 650: 11898 plus 11 times 25 entries gives start 12173, and the
        /// span ends at 12184.
        /// </summary>
        public static string GetCachedString650()
        {
            return Cache[650] ?? DecodeString(650, 12173, 11);
        }

        public static string GetCachedString651()
        {
            return Cache[651] ?? DecodeString(651, 12184, 11);
        }

        /// <summary>
        /// Entry 652 decodes 12195 up to 12206, length 11, and entry 653 picks up at 12206.
        /// </summary>
        public static string GetCachedString652()
        {
            return Cache[652] ?? DecodeString(652, 12195, 11);
        }

        public static string GetCachedString653()
        {
            return Cache[653] ?? DecodeString(653, 12206, 11);
        }

        /// <summary>
        /// The span of entry 654 is start 12217 plus length 11, which gives 12228, the next start.
        /// </summary>
        public static string GetCachedString654()
        {
            return Cache[654] ?? DecodeString(654, 12217, 11);
        }

        public static string GetCachedString655()
        {
            return Cache[655] ?? DecodeString(655, 12228, 11);
        }

        /// <summary>
        /// A null Cache[656] sends 656, 12239 and 11 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString656()
        {
            return Cache[656] ?? DecodeString(656, 12239, 11);
        }

        public static string GetCachedString657()
        {
            return Cache[657] ?? DecodeString(657, 12250, 11);
        }

        /// <summary>
        /// Entry 658 covers 12261 to 12272, and 12272 is where entry 659 begins.
        /// </summary>
        public static string GetCachedString658()
        {
            return Cache[658] ?? DecodeString(658, 12261, 11);
        }

        public static string GetCachedString659()
        {
            return Cache[659] ?? DecodeString(659, 12272, 11);
        }

        /// <summary>
        /// Entry 660 decodes 12283 up to 12294, length 11, and entry 661 picks up at 12294.
        /// </summary>
        public static string GetCachedString660()
        {
            return Cache[660] ?? DecodeString(660, 12283, 11);
        }

        public static string GetCachedString661()
        {
            return Cache[661] ?? DecodeString(661, 12294, 11);
        }

        /// <summary>
        /// The span of entry 662 is start 12305 plus length 11, which gives 12316, the next start.
        /// </summary>
        public static string GetCachedString662()
        {
            return Cache[662] ?? DecodeString(662, 12305, 11);
        }

        public static string GetCachedString663()
        {
            return Cache[663] ?? DecodeString(663, 12316, 11);
        }

        /// <summary>
        /// A null Cache[664] sends 664, 12327 and 11 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString664()
        {
            return Cache[664] ?? DecodeString(664, 12327, 11);
        }

        public static string GetCachedString665()
        {
            return Cache[665] ?? DecodeString(665, 12338, 11);
        }

        /// <summary>
        /// Entry 666 covers 12349 to 12360, and 12360 is where entry 667 begins.
        /// </summary>
        public static string GetCachedString666()
        {
            return Cache[666] ?? DecodeString(666, 12349, 11);
        }

        public static string GetCachedString667()
        {
            return Cache[667] ?? DecodeString(667, 12360, 11);
        }

        /// <summary>
        /// Entry 668 decodes 12371 up to 12382, length 11, and entry 669 picks up at 12382.
        /// </summary>
        public static string GetCachedString668()
        {
            return Cache[668] ?? DecodeString(668, 12371, 11);
        }

        public static string GetCachedString669()
        {
            return Cache[669] ?? DecodeString(669, 12382, 11);
        }

        /// <summary>
        /// The span of entry 670 is start 12393 plus length 11, which gives 12404, the next start.
        /// </summary>
        public static string GetCachedString670()
        {
            return Cache[670] ?? DecodeString(670, 12393, 11);
        }

        public static string GetCachedString671()
        {
            return Cache[671] ?? DecodeString(671, 12404, 11);
        }

        /// <summary>
        /// A null Cache[672] sends 672, 12415 and 11 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString672()
        {
            return Cache[672] ?? DecodeString(672, 12415, 11);
        }

        public static string GetCachedString673()
        {
            return Cache[673] ?? DecodeString(673, 12426, 11);
        }

        /// <summary>
        /// Entry 674 covers 12437 to 12448, and 12448 is where entry 675 begins.
        /// </summary>
        public static string GetCachedString674()
        {
            return Cache[674] ?? DecodeString(674, 12437, 11);
        }

        public static string GetCachedString675()
        {
            return Cache[675] ?? DecodeString(675, 12448, 11);
        }

        /// <summary>
        /// Entry 676 decodes 12459 up to 12470, length 11, and entry 677 picks up at 12470.
        /// </summary>
        public static string GetCachedString676()
        {
            return Cache[676] ?? DecodeString(676, 12459, 11);
        }

        public static string GetCachedString677()
        {
            return Cache[677] ?? DecodeString(677, 12470, 11);
        }

        /// <summary>
        /// The span of entry 678 is start 12481 plus length 11, which gives 12492, the next start.
        /// </summary>
        public static string GetCachedString678()
        {
            return Cache[678] ?? DecodeString(678, 12481, 11);
        }

        public static string GetCachedString679()
        {
            return Cache[679] ?? DecodeString(679, 12492, 11);
        }

        /// <summary>
        /// A null Cache[680] sends 680, 12503 and 11 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString680()
        {
            return Cache[680] ?? DecodeString(680, 12503, 11);
        }

        public static string GetCachedString681()
        {
            return Cache[681] ?? DecodeString(681, 12514, 11);
        }

        /// <summary>
        /// Entry 682 covers 12525 to 12536, and 12536 is where entry 683 begins.
        /// </summary>
        public static string GetCachedString682()
        {
            return Cache[682] ?? DecodeString(682, 12525, 11);
        }

        public static string GetCachedString683()
        {
            return Cache[683] ?? DecodeString(683, 12536, 11);
        }

        /// <summary>
        /// Entry 684 decodes 12547 up to 12558, length 11, and entry 685 picks up at 12558.
        /// </summary>
        public static string GetCachedString684()
        {
            return Cache[684] ?? DecodeString(684, 12547, 11);
        }

        public static string GetCachedString685()
        {
            return Cache[685] ?? DecodeString(685, 12558, 11);
        }

        /// <summary>
        /// The span of entry 686 is start 12569 plus length 11, which gives 12580, the next start.
        /// </summary>
        public static string GetCachedString686()
        {
            return Cache[686] ?? DecodeString(686, 12569, 11);
        }

        public static string GetCachedString687()
        {
            return Cache[687] ?? DecodeString(687, 12580, 11);
        }

        /// <summary>
        /// A null Cache[688] sends 688, 12591 and 11 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString688()
        {
            return Cache[688] ?? DecodeString(688, 12591, 11);
        }

        public static string GetCachedString689()
        {
            return Cache[689] ?? DecodeString(689, 12602, 11);
        }

        /// <summary>
        /// Entry 690 covers 12613 to 12624, and 12624 is where entry 691 begins.
        /// </summary>
        public static string GetCachedString690()
        {
            return Cache[690] ?? DecodeString(690, 12613, 11);
        }

        public static string GetCachedString691()
        {
            return Cache[691] ?? DecodeString(691, 12624, 11);
        }

        /// <summary>
        /// Entry 692 decodes 12635 up to 12646, length 11, and entry 693 picks up at 12646.
        /// </summary>
        public static string GetCachedString692()
        {
            return Cache[692] ?? DecodeString(692, 12635, 11);
        }

        public static string GetCachedString693()
        {
            return Cache[693] ?? DecodeString(693, 12646, 11);
        }

        /// <summary>
        /// The span of entry 694 is start 12657 plus length 11, which gives 12668, the next start.
        /// </summary>
        public static string GetCachedString694()
        {
            return Cache[694] ?? DecodeString(694, 12657, 11);
        }

        public static string GetCachedString695()
        {
            return Cache[695] ?? DecodeString(695, 12668, 11);
        }

        /// <summary>
        /// A null Cache[696] sends 696, 12679 and 11 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString696()
        {
            return Cache[696] ?? DecodeString(696, 12679, 11);
        }

        public static string GetCachedString697()
        {
            return Cache[697] ?? DecodeString(697, 12690, 11);
        }

        /// <summary>
        /// Entry 698 covers 12701 to 12712, and 12712 is where entry 699 begins.
        /// </summary>
        public static string GetCachedString698()
        {
            return Cache[698] ?? DecodeString(698, 12701, 11);
        }

        public static string GetCachedString699()
        {
            return Cache[699] ?? DecodeString(699, 12712, 11);
        }

        /// <summary>
        /// Worked check for entry 700: 11898 plus 11 times 75 entries gives start 12723, and the
        /// span ends at 12734.
        /// </summary>
        public static string GetCachedString700()
        {
            return Cache[700] ?? DecodeString(700, 12723, 11);
        }

        public static string GetCachedString701()
        {
            return Cache[701] ?? DecodeString(701, 12734, 11);
        }

        /// <summary>
        /// Entry 702 decodes 12745 up to 12756, length 11, and entry 703 picks up at 12756.
        /// </summary>
        public static string GetCachedString702()
        {
            return Cache[702] ?? DecodeString(702, 12745, 11);
        }

        public static string GetCachedString703()
        {
            return Cache[703] ?? DecodeString(703, 12756, 11);
        }

        /// <summary>
        /// The span of entry 704 is start 12767 plus length 11, which gives 12778, the next start.
        /// </summary>
        public static string GetCachedString704()
        {
            return Cache[704] ?? DecodeString(704, 12767, 11);
        }

        public static string GetCachedString705()
        {
            return Cache[705] ?? DecodeString(705, 12778, 11);
        }

        /// <summary>
        /// A null Cache[706] sends 706, 12789 and 11 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString706()
        {
            return Cache[706] ?? DecodeString(706, 12789, 11);
        }

        public static string GetCachedString707()
        {
            return Cache[707] ?? DecodeString(707, 12800, 11);
        }

        /// <summary>
        /// Entry 708 covers 12811 to 12822, and 12822 is where entry 709 begins.
        /// </summary>
        public static string GetCachedString708()
        {
            return Cache[708] ?? DecodeString(708, 12811, 11);
        }

        public static string GetCachedString709()
        {
            return Cache[709] ?? DecodeString(709, 12822, 11);
        }

        /// <summary>
        /// Entry 710 decodes 12833 up to 12844, length 11, and entry 711 picks up at 12844.
        /// </summary>
        public static string GetCachedString710()
        {
            return Cache[710] ?? DecodeString(710, 12833, 11);
        }

        public static string GetCachedString711()
        {
            return Cache[711] ?? DecodeString(711, 12844, 11);
        }

        /// <summary>
        /// The span of entry 712 is start 12855 plus length 11, which gives 12866, the next start.
        /// </summary>
        public static string GetCachedString712()
        {
            return Cache[712] ?? DecodeString(712, 12855, 11);
        }

        public static string GetCachedString713()
        {
            return Cache[713] ?? DecodeString(713, 12866, 11);
        }

        /// <summary>
        /// A null Cache[714] sends 714, 12877 and 11 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString714()
        {
            return Cache[714] ?? DecodeString(714, 12877, 11);
        }

        public static string GetCachedString715()
        {
            return Cache[715] ?? DecodeString(715, 12888, 11);
        }

        /// <summary>
        /// Entry 716 covers 12899 to 12910, and 12910 is where entry 717 begins.
        /// </summary>
        public static string GetCachedString716()
        {
            return Cache[716] ?? DecodeString(716, 12899, 11);
        }

        public static string GetCachedString717()
        {
            return Cache[717] ?? DecodeString(717, 12910, 11);
        }

        /// <summary>
        /// Entry 718 decodes 12921 up to 12932, length 11, and entry 719 picks up at 12932.
        /// </summary>
        public static string GetCachedString718()
        {
            return Cache[718] ?? DecodeString(718, 12921, 11);
        }

        public static string GetCachedString719()
        {
            return Cache[719] ?? DecodeString(719, 12932, 11);
        }

        /// <summary>
        /// The span of entry 720 is start 12943 plus length 11, which gives 12954, the next start.
        /// </summary>
        public static string GetCachedString720()
        {
            return Cache[720] ?? DecodeString(720, 12943, 11);
        }

        public static string GetCachedString721()
        {
            return Cache[721] ?? DecodeString(721, 12954, 11);
        }

        /// <summary>
        /// A null Cache[722] sends 722, 12965 and 11 to DecodeString; a non-null slot is returned
        /// as it is.
        /// </summary>
        public static string GetCachedString722()
        {
            return Cache[722] ?? DecodeString(722, 12965, 11);
        }

        public static string GetCachedString723()
        {
            return Cache[723] ?? DecodeString(723, 12976, 11);
        }

        /// <summary>
        /// Entry 724 covers 12987 to 12998, and 12998 is where entry 725 begins.
        /// </summary>
        public static string GetCachedString724()
        {
            return Cache[724] ?? DecodeString(724, 12987, 11);
        }

        public static string GetCachedString725()
        {
            return Cache[725] ?? DecodeString(725, 12998, 11);
        }

        /// <summary>
        /// Entry 726 decodes 13009 up to 13020, length 11, and entry 727 picks up at 13020.
        /// </summary>
        public static string GetCachedString726()
        {
            return Cache[726] ?? DecodeString(726, 13009, 11);
        }

        /// <summary>
        /// Entry 727 closes the chain: 11898 plus 11 times 102 gives start 13020, and the span ends
        /// at 13031.
        /// </summary>
        public static string GetCachedString727()
        {
            // Across all 364 entries the spans add up to 261 times 12 plus 103 times 11, 4265 in
            // all, which is exactly 13031 minus 8766.
            return Cache[727] ?? DecodeString(727, 13020, 11);
        }
    }
}
