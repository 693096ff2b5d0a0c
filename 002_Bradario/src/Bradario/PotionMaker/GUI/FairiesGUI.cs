using System.Collections.Generic;
using System.Linq;
using Achievements;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Errors;
using UnityEngine;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// 페어리 목록의 슬롯입니다.
    /// </summary>
    public sealed class FairiesGUI : AchievementRateView
    {
        /// <summary>
        /// 페어리 슬롯 프리팹입니다.
        /// </summary>
        public GameObject itemSlotPrefab;

        /// <summary>
        /// 0과 1 사이의 슬라이더 값.
        /// </summary>
        protected override float AchievementRate
        {
            // Divides game.Fairies.Count by the number of non-hidden fairies, and hidden ones are
            // left out of the denominator. For example, 6 over 12 visible gives 0.5.
            get
            {
                CityModel game = SessionManager.Instance().State();
                int visibleCount = 0;
                for (int i = 0; i < FairyCatalog.GetFairies().Length; i++)
                {
                    if (!FairyCatalog.GetFairies()[i].IsHidden)
                    {
                        visibleCount++;
                    }
                }
                return (float)game.Fairies.Count / (float)visibleCount;
            }
        }

        /// <summary>
        /// 아이템 슬롯을 나열합니다.
        /// </summary>
        protected override IEnumerable<GameObject> GetItems()
        {
            // These are the Ids of fairies that registered offers can still reward. Hidden fairies
            // outside this list are skipped below.
            ICollection<int> existingFairies = GetExistingFairies();
            // The sort key from GetSortKey puts owned fairies ahead of unowned ones, with each
            // group in Id order.
            CityModel game = SessionManager.Instance().State();

            // 보유 여부와 번호 순서로 나열합니다.
            foreach (FairyData fairy in FairyCatalog.GetFairies().OrderBy(o => GetSortKey(game.Fairies.FindByItem(o), o)))
            {
                // 출현하지 않는 숨겨진 페어리를 제외합니다.
                if (fairy.IsHidden && !existingFairies.Contains(fairy.Id))
                {
                    continue;
                }

                // 보유 여부에 따라 보유 페어리 또는 보유하지 않은 페어리를 나열합니다.
                StockSlot item = game.Fairies.FindByItem(fairy);
                GameObject slot = Instantiate(itemSlotPrefab);
                slot.GetComponent<FairySlotGUI>().Display(fairy, item);
                yield return slot;
            }
        }

        /// <summary>
        /// 현재 출현할 수 있는 페어리 번호 목록을 반환합니다.
        /// </summary>
        private static ICollection<int> GetExistingFairies()
        {
            // The same Id may appear more than once, since callers only test membership.
            List<int> existingFairies = new List<int>(4);

            // 등록된 제안에 토대해서
            foreach (TimedOffer offer in OfferRegistry.GetAll())
            {
                // 그 제안에 속한 구역을 찾습니다.
                foreach (int zoneId in offer.TargetIds)
                {
                    ExplorationZone zone = ZoneCatalog.FindById(zoneId);
                    // Offer TargetIds can name zones that ZoneCatalog.FindById does not resolve, and
                    // those are skipped.
                    if (zone == null) continue;

                    // 그 구역에 드는 페어리 중에서
                    foreach (RewardEntry reward in zone.Rewards)
                    {
                        // 페어리 번호를 가져옵니다.
                        foreach (FairyData fairy in reward.CreateResult().Fairies)
                        {
                            existingFairies.Add(fairy.Id);
                        }
                    }
                }
            }

            return existingFairies;
        }

        /// <summary>
        /// 보유 페어리의 정렬 순서를 반환합니다.
        /// </summary>
        private static int GetSortKey(StockSlot fairyItem, FairyData fairy)
        {
            // Owned Id 7 gives 7 and unowned Id 3 gives 30000. Owned fairies sort first as long as
            // Ids stay below 10000.
            return fairyItem == null ? 10000 * fairy.Id : fairy.Id;
        }
    }
}
