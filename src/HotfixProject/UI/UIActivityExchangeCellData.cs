/*
 * Holds what one exchange row shows and sends: the price, the remaining uses (negative means
 * unlimited), the award list and the ids used in the request.
 */
using System.Collections.Generic;
using GameLogic;
using QuaviNor.Table;

namespace HotfixProject.UI
{
    public class UIActivityExchangeCellData : ICellItemData
    {
        public int exchangeTimes;
        public int activityId;
        public int awardId;
        public int slotId;
        public int moneyId;
        public long moneyCost;
        public List<ItemNumPair> exchangeAwards;
        public UIActivityExchangePanel parent;
    }
}
