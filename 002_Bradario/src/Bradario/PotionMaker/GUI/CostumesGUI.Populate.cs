using App.Engine.Events;
using Bindings;
using Errors;
using StringTables;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace Bradario.PotionMaker.GUI
{
    public sealed partial class CostumesGUI
    {
        /// <summary>
        /// Shows the star count and balances, then adds one cell per costume of the current
        /// character, one a frame, in GetSortKey order.
        /// </summary>
        private IEnumerator Populate()
        {
            var city = SessionManager.Instance().State();
            this.starText.text = city.Stats.CountMaxedPotions().ToString(StringTable.GetString256());
            this.ticketNumberChanger.SetValue(city.Tickets);
            this.rubyNumberChanger.SetValue(city.Rubies);

            foreach (CostumeReward costume in Goods.GetCostumes().Where(c => city.Character.Owns(c)).OrderBy(this.GetSortKey))
            {
                var cell = Instantiate(this.costumePrefab);
                cell.transform.SetParent(this.containerTransform, false);
                cell.GetComponent<CostumeGUI>().SetCostume(costume);
                yield return null;
            }
        }
    }
}
