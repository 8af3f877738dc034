/*
 * A single process-wide settings object that mixes runtime state with user preferences kept on
 * disk. Runtime values such as the pipe name, version, activation counts and number culture sit in
 * public fields and are never written out. Persisted values live in one SavedGlobalSettings object
 * that the properties read and write straight through. The constructor loads that object from a
 * gzip-compressed JSON file next to the executable and then fills in a default data folder.
 * Changes reach the disk only when SaveSettings is called.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using ForexSimulatorMT5.pipe;

namespace ForexSimulatorMT5.model {

   public sealed class GlobalSettings {

      public static readonly int MAX_DEMO_TRADES = 5;
      public static readonly string SETTINGS_FILENAME = "simulator_settings.dat";
      /// <summary>
      /// Eager static init: the private constructor, and so LoadSettings, runs once, the first time
      /// the class is touched.
      /// </summary>
      private static readonly GlobalSettings instance = new GlobalSettings();

      public string pipeName;
      public int rootMt4Hwnd;
      public Version myVersion;
      public string commonDataFolderPath;
      public bool updateAvailable;
      /// <summary>
      /// Demo mode is on by default and, like every public field here, is not persisted, because
      /// SaveSettings serializes only the saved object.
      /// </summary>
      public bool isDemo = true;
      public long accountNumber;
      public int activationsLimit = 2;
      public int usedActivations;
      public CultureInfo cultureInfo;

      /// <summary>
      /// Holds every persisted value. A successful load replaces it as a whole, so the defaults of
      /// this instance apply only when there is no file or reading it fails.
      /// </summary>
      private SavedGlobalSettings saved = new SavedGlobalSettings();

      private GlobalSettings() {
         // InvariantCulture is read-only, so a clone is needed before its number format can be
         // changed.
         this.cultureInfo = (CultureInfo)CultureInfo.InvariantCulture.Clone();
         this.cultureInfo.NumberFormat.NumberGroupSeparator = "";
         // LoadSettings runs in the constructor, so it may not use Instance. The product version may
         // carry build metadata after '+' (e.g. 1.0.0+commit), which Version cannot parse.
         this.myVersion = new Version(Application.ProductVersion.Split('+')[0]);
         this.LoadSettings();
      }

      public static GlobalSettings Instance {
         get {
            return instance;
         }
      }

      public string UserEmail {
         get {
            return saved.userEmail;
         }
         set {
            saved.userEmail = value;
         }
      }

      public string UserCode {
         get {
            return saved.userCode;
         }
         set {
            saved.userCode = value;
         }
      }

      public string DataFolder {
         get {
            return saved.dataFolder;
         }
         set {
            saved.dataFolder = value;
         }
      }


      public bool SaveCredentials {
         get {
            return saved.saveCredentials;
         }
         set {
            saved.saveCredentials = value;
         }
      }

      public bool HideCode {
         get {
            return saved.hideCode;
         }
         set {
            saved.hideCode = value;
         }
      }

      public bool BuyButtonFirst {
         get {
            return saved.buyButtonFirst;
         }
         set {
            saved.buyButtonFirst = value;
         }
      }

      public SimulationSettings LastSettings {
         get {
            return saved.lastSettings;
         }
         set {
            saved.lastSettings = value;
         }
      }

      /// <summary>
      /// Returns the stored list itself, not a copy, so a caller that edits it changes what the
      /// next SaveSettings writes.
      /// </summary>
      public List<Symbol> LastSelectedSymbols {
         get {
            return saved.lastSelectedSymbols;
         }
         set {
            saved.lastSelectedSymbols = value;
         }
      }

      public int DefaultPendingDistance {
         get {
            return saved.defaultPendingDistance;
         }
         set {
            saved.defaultPendingDistance = value;
         }
      }

      public int DefaultSlDistance {
         get {
            return saved.defaultSlDistance;
         }
         set {
            saved.defaultSlDistance = value;
         }
      }

      public int DefaultTpDistance {
         get {
            return saved.defaultTpDistance;
         }
         set {
            saved.defaultTpDistance = value;
         }
      }

      /// <summary>
      /// This and the later properties have no setter, so their values come only from the saved
      /// object's defaults or from the loaded file.
      /// </summary>
      public int AtrPeriod {
         get {
            return saved.atrPeriod;
         }
      }

      public int LiveModeLookbackMonths {
         get {
            return saved.liveModeLookbackMonths;
         }
      }

      public MODIFY_BUTTON_LOCATION ModifyButtonLocation {
         get {
            return saved.modifyButtonLocation;
         }
      }

      public Keys HotkeyPlayPause {
         get {
            return saved.hotkeyPlayPause;
         }
      }

      public Keys HotkeyIncSpeed {
         get {
            return saved.hotkeyIncSpeed;
         }
      }

      public Keys HotkeyDecSpeed {
         get {
            return saved.hotkeyDecSpeed;
         }
      }

      public Keys HotkeyNextBar {
         get {
            return saved.hotkeyNextBar;
         }
      }

      public Keys HotkeyPrevBar {
         get {
            return saved.hotkeyPrevBar;
         }
      }

      public Keys HotkeyBuy {
         get {
            return saved.hotkeyBuy;
         }
      }

      public Keys HotkeySell {
         get {
            return saved.hotkeySell;
         }
      }

      public Keys HotkeyCloseLosing {
         get {
            return saved.hotkeyCloseLosing;
         }
      }

      public Keys HotkeyCloseWinning {
         get {
            return saved.hotkeyCloseWinning;
         }
      }

      public Keys HotkeyCloseAll {
         get {
            return saved.hotkeyCloseAll;
         }
      }

      public HOTKEY_MODIFIER HotkeyModifier {
         get {
            return saved.hotkeyModifier;
         }
      }

      /// <summary>
      /// A linear scan with ordinal, case-sensitive matching on name. It returns true at the first
      /// match.
      /// </summary>
      public bool OrderTemplateExists(string name) {
         foreach (OrderTemplate item in this.saved.orderTemplates) {
            if (item.name == name) {
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// Removing first, by the list's equality test, keeps an equal template from being listed
      /// twice and moves a re-added one to the end.
      /// </summary>
      public void AddOrderTemplate(OrderTemplate tpl) {
         saved.orderTemplates.Remove(tpl);
         saved.orderTemplates.Add(tpl);
      }

      public void RemoveOrderTemplate(OrderTemplate tpl) {
         saved.orderTemplates.Remove(tpl);
      }

      /// <summary>
      /// Returns a copy, so callers can loop over it while templates are added or removed.
      /// </summary>
      public List<OrderTemplate> ListOrderTemplates() {
         return saved.orderTemplates.ToList();
      }

      /// <summary>
      /// Failures are logged, not thrown. If the executable directory cannot be found, nothing is
      /// written and nothing is logged.
      /// </summary>
      public void SaveSettings() {
         try {
            string dir = Utils.GetExecutableDirectory();
            if (dir != null && Directory.Exists(dir)) {
               string filename = Path.Combine(dir, SETTINGS_FILENAME);
               // FileMode.Create truncates an existing file, so each save fully replaces the
               // previous one.
               using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None)) {
                  // The gzip stream is disposed inside the file stream's block. This flushes the
                  // compressed data before the file closes, and a truncated archive would make the
                  // next load fail.
                  using (GZipStream zipped = new GZipStream(stream, CompressionLevel.Fastest)) {
                     JsonSerializer.Serialize(zipped, this.saved);
                  }
               }
            }
         } catch (Exception e) {
            Utils.AddLog("Could not save global settings. \n\n" + e.ToString());
         }
      }

      /// <summary>
      /// Reads the same format that SaveSettings writes: gzip first, then JSON into
      /// SavedGlobalSettings.
      /// </summary>
      private void LoadSettings() {
         try {
            string dir = Utils.GetExecutableDirectory();
            if (dir != null && Directory.Exists(dir)) {
               string filename = Path.Combine(dir, SETTINGS_FILENAME);
               if (File.Exists(filename)) {
                  using (FileStream stream = File.OpenRead(filename)) {
                     using (GZipStream zipped = new GZipStream(stream, CompressionMode.Decompress)) {
                        saved = JsonSerializer.Deserialize<SavedGlobalSettings>(zipped);
                     }
                  }
               }
            }
         } catch (Exception e) {
            // After any failure, saved keeps the state it had before the read.
            Utils.AddLog("Could not load global settings. \n\n" + e.ToString());
         }

         // This runs whether or not loading worked, so a missing folder in the file, or no file at
         // all, still ends with a usable data folder.
         if (this.saved.dataFolder == null) {
            string myDocs = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            string defFolder = Path.Combine(myDocs, "ForexSimulator_Data");
            try {
               // CreateDirectory also succeeds when the folder already exists. If it throws, the
               // Documents folder itself is used instead.
               Directory.CreateDirectory(defFolder);
               this.saved.dataFolder = defFolder;
            } catch {
               this.saved.dataFolder = myDocs;
            }
         }
      }
   }
}
