using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model {
   public class Account {

      [JsonInclude]
      public double initialBalance = 10000.0;
      [JsonInclude]
      public double balance = 10000.0;
      [JsonInclude]
      public double equity = 10000.0;
      [JsonInclude]
      public double freeMargin = 10000.0;
      [JsonInclude]
      public double profit;
      [JsonInclude]
      public double usedMargin;
      [JsonInclude]
      public double paidCommissions;

      public Account() { }

      public Account(double startingBalance) {
         initialBalance = startingBalance;
         balance = startingBalance;
         equity = startingBalance;
         freeMargin = startingBalance;
         profit = 0.0;
         usedMargin = 0.0;
         paidCommissions = 0.0;
      }

      /// <summary>
      /// Commission is subtracted from balance and accumulated; both results are rounded to cents.
      /// </summary>
      public void UpdateBalance(double profitLoss, double commission) {
         paidCommissions = Utils.FastRoundToTwoDigits(paidCommissions + commission);
         balance = Utils.FastRoundToTwoDigits(balance + profitLoss - commission);
      }

      [JsonIgnore]
      public string MarginRatioStr {
         get {
            if (usedMargin < 0.001) {
               return "-";
            } else {
               // Ratio shown as a percentage, e.g. equity 5000 over margin 2000 gives 250.0%.
               return string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.0}%", equity / usedMargin * 100);
            }
         }
      }

      public double MarginRatio() {
         //avoid division by zero
         if (usedMargin < 0.001) {
            // No margin used means no margin risk, so the ratio is treated as infinitely high.
            return double.MaxValue;
         }
         return equity / usedMargin;
      }

      public bool IsMarginWarning() {
         // The level is a percentage, e.g. 100 means warning at equity equal to used margin.
         return MarginRatio() <= Simulation.Instance.settings.marginWarningLevel * 0.01;
      }

      public bool IsBankrupt() {
         return equity <= 0.0;
      }

      public void Update() {
         double totalProfit = 0.0;
         double totalComm = 0.0;
         Simulation sim = Simulation.Instance;
         // Indexing by symbolId assumes each order's id is a valid index into sim.symbols.
         int[] longs = new int[sim.symbols.Count];
         int[] shorts = new int[sim.symbols.Count];
         foreach (Order o in sim.marketOrders) {
            totalProfit += o.profitLoss;
            totalComm += o.commission;
            if (o.IsLong) {
               longs[o.symbolId] += o.lots;
            } else {
               shorts[o.symbolId] += o.lots;
            }
         }

         double totalMargin = 0.0;
         for (int i = 0; i < longs.Length; i++) {
            // Opposite positions hedge: margin uses the larger side, e.g. 3 long and 2 short lots
            // charge 3.
            totalMargin += sim.symbols[i].CalcMarginRequirement(longs[i] > shorts[i] ? longs[i] : shorts[i]);
         }
         // Open profit already nets commissions of open orders.
         profit = Utils.FastRoundToTwoDigits(totalProfit - totalComm);
         equity = Utils.FastRoundToTwoDigits(balance + profit);
         usedMargin = Utils.FastRoundToTwoDigits(totalMargin);
         freeMargin = Utils.FastRoundToTwoDigits(equity - usedMargin);
      }
   }
}
