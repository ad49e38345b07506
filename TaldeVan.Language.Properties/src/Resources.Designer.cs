namespace TaldeVan.Language.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TaldeVan.Language.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string __0_5_ {
            get {
                return ResourceManager.GetString("< 0,5%", resourceCulture);
            }
        }
        
        public static string __1______2_ {
            get {
                return ResourceManager.GetString("> 1% ... 2%", resourceCulture);
            }
        }
        
        public static string __2_ {
            get {
                return ResourceManager.GetString("> 2%", resourceCulture);
            }
        }
        
        public static string _0_5______1_ {
            get {
                return ResourceManager.GetString("0,5% ... 1%", resourceCulture);
            }
        }
        
        public static string Abstands_Nennmaß {
            get {
                return ResourceManager.GetString("Abstands-Nennmaß", resourceCulture);
            }
        }
        
        public static string AbstandsNennmasz_MM {
            get {
                return ResourceManager.GetString("AbstandsNennmasz_MM", resourceCulture);
            }
        }
        
        public static string AbstandsNennmasz_MM_DP {
            get {
                return ResourceManager.GetString("AbstandsNennmasz_MM_DP", resourceCulture);
            }
        }
        
        public static string AbweichungGroesser20Prozent {
            get {
                return ResourceManager.GetString("AbweichungGroesser20Prozent", resourceCulture);
            }
        }
        
        public static string AbweichungGroeszer10ProzentNormalfall {
            get {
                return ResourceManager.GetString("AbweichungGroeszer10ProzentNormalfall", resourceCulture);
            }
        }
        
        public static string AbweichungKleinerGleich10Prozent {
            get {
                return ResourceManager.GetString("AbweichungKleinerGleich10Prozent", resourceCulture);
            }
        }
        
        public static string AbweichungKleinerGleich20Prozent {
            get {
                return ResourceManager.GetString("AbweichungKleinerGleich20Prozent", resourceCulture);
            }
        }
        
        public static string Achtung {
            get {
                return ResourceManager.GetString("Achtung", resourceCulture);
            }
        }
        
        public static string alle {
            get {
                return ResourceManager.GetString("alle", resourceCulture);
            }
        }
        
        public static string AllgTolFuerLaengenmasze_DP {
            get {
                return ResourceManager.GetString("AllgTolFuerLaengenmasze_DP", resourceCulture);
            }
        }
        
        public static string AllgTolFuerProfilformAbw {
            get {
                return ResourceManager.GetString("AllgTolFuerProfilformAbw", resourceCulture);
            }
        }
        
        public static string AmorpheThermoplaste {
            get {
                return ResourceManager.GetString("AmorpheThermoplaste", resourceCulture);
            }
        }
        
        public static string AnisotropieVSchwindungHaerte {
            get {
                return ResourceManager.GetString("AnisotropieVSchwindungHaerte", resourceCulture);
            }
        }
        
        public static string Ansicht {
            get {
                return ResourceManager.GetString("Ansicht", resourceCulture);
            }
        }
        
        public static string Anwendungsbedingungen {
            get {
                return ResourceManager.GetString("Anwendungsbedingungen", resourceCulture);
            }
        }
        
        public static string Anwendungsbedingungen_verwalten {
            get {
                return ResourceManager.GetString("Anwendungsbedingungen verwalten", resourceCulture);
            }
        }
        
        public static string Beachten_Sie__dass_in_der_DEMO_Version_nicht_alle_Optionen_verfügbar_sind_ {
            get {
                return ResourceManager.GetString("Beachten Sie, dass in der DEMO-Version nicht alle Optionen verfügbar sind.", resourceCulture);
            }
        }
        
        public static string BearbeitenToleranzreiheWiederZulassen {
            get {
                return ResourceManager.GetString("BearbeitenToleranzreiheWiederZulassen", resourceCulture);
            }
        }
        
        public static string Bearbeiter {
            get {
                return ResourceManager.GetString("Bearbeiter", resourceCulture);
            }
        }
        
        public static string Bearbeiter_DP {
            get {
                return ResourceManager.GetString("Bearbeiter_DP", resourceCulture);
            }
        }
        
        public static string Beenden {
            get {
                return ResourceManager.GetString("Beenden", resourceCulture);
            }
        }
        
        public static string Bei_asymmetrischen_Funktionsabmaßen_soll_das_Nennmaß___ {
            get {
                return ResourceManager.GetString("Bei asymmetrischen Funktionsabmaßen soll das Nennmaß...", resourceCulture);
            }
        }
        
        public static string Bemerkungen {
            get {
                return ResourceManager.GetString("Bemerkungen", resourceCulture);
            }
        }
        
        public static string BeruecksichtigungSchwindungsunterschiede {
            get {
                return ResourceManager.GetString("BeruecksichtigungSchwindungsunterschiede", resourceCulture);
            }
        }
        
        public static string BeruecksichtigungSwUnterschiede {
            get {
                return ResourceManager.GetString("BeruecksichtigungSwUnterschiede", resourceCulture);
            }
        }
        
        public static string Beschreibung {
            get {
                return ResourceManager.GetString("Beschreibung", resourceCulture);
            }
        }
        
        public static string Beschreibung_DP {
            get {
                return ResourceManager.GetString("Beschreibung_DP", resourceCulture);
            }
        }
        
        public static string Beschreibung_RtfText {
            get {
                return ResourceManager.GetString("Beschreibung_RtfText", resourceCulture);
            }
        }
        
        public static string BestimmungDerRealisierbarenTolReihe_DP {
            get {
                return ResourceManager.GetString("BestimmungDerRealisierbarenTolReihe_DP", resourceCulture);
            }
        }
        
        public static string Busy_Initialisierung {
            get {
                return ResourceManager.GetString("Busy_Initialisierung", resourceCulture);
            }
        }
        
        public static string CSV_Datei_laden___ {
            get {
                return ResourceManager.GetString("CSV-Datei laden...", resourceCulture);
            }
        }
        
        public static string CSV_Daten_importieren {
            get {
                return ResourceManager.GetString("CSV-Daten importieren", resourceCulture);
            }
        }
        
        public static string Datei_DP {
            get {
                return ResourceManager.GetString("Datei_DP", resourceCulture);
            }
        }
        
        public static string Datei_DP_PH {
            get {
                return ResourceManager.GetString("Datei_DP_PH", resourceCulture);
            }
        }
        
        public static string DatenAlsCsvGespeichert {
            get {
                return ResourceManager.GetString("DatenAlsCsvGespeichert", resourceCulture);
            }
        }
        
        public static string DEMO_NichtAlleWerte {
            get {
                return ResourceManager.GetString("DEMO_NichtAlleWerte", resourceCulture);
            }
        }
        
        public static string DEMO_NurBestimmteFormmasseGruppen {
            get {
                return ResourceManager.GetString("DEMO_NurBestimmteFormmasseGruppen", resourceCulture);
            }
        }
        
        public static string DEMO_Version {
            get {
                return ResourceManager.GetString("DEMO-Version", resourceCulture);
            }
        }
        
        public static string DEMO_Werte5Bis120mm {
            get {
                return ResourceManager.GetString("DEMO_Werte5Bis120mm", resourceCulture);
            }
        }
        
        public static string DEMO_Werte5bis30mm {
            get {
                return ResourceManager.GetString("DEMO_Werte5bis30mm", resourceCulture);
            }
        }
        
        public static string DEMO_Werte5Bis55mm {
            get {
                return ResourceManager.GetString("DEMO_Werte5Bis55mm", resourceCulture);
            }
        }
        
        public static string DemoNichtAlleOpionen {
            get {
                return ResourceManager.GetString("DemoNichtAlleOpionen", resourceCulture);
            }
        }
        
        public static string DEMOVersionInKlammern {
            get {
                return ResourceManager.GetString("DEMOVersionInKlammern", resourceCulture);
            }
        }
        
        public static string Die_Daten_wurden_übernommen__Sie_können____ {
            get {
                return ResourceManager.GetString("Die Daten wurden übernommen. Sie können ...", resourceCulture);
            }
        }
        
        public static string Die_zugehörige_Anwendungsbedingung_existiert_nicht_mehr__Wählen_Sie_ggf__ein_andere_Anwendungsbedingung_ {
            get {
                return ResourceManager.GetString("Die zugehörige Anwendungsbedingung existiert nicht mehr. Wählen Sie ggf. ein andere" +
                        " Anwendungsbedingung.", resourceCulture);
            }
        }
        
        public static string DirektePosTolerierung {
            get {
                return ResourceManager.GetString("DirektePosTolerierung", resourceCulture);
            }
        }
        
        public static string DirektePosTolerierungNichtMoeglich {
            get {
                return ResourceManager.GetString("DirektePosTolerierungNichtMoeglich", resourceCulture);
            }
        }
        
        public static string Drucken {
            get {
                return ResourceManager.GetString("Drucken", resourceCulture);
            }
        }
        
        public static string DruckenVorschau {
            get {
                return ResourceManager.GetString("DruckenVorschau", resourceCulture);
            }
        }
        
        public static string Durchmessermaß {
            get {
                return ResourceManager.GetString("Durchmessermaß", resourceCulture);
            }
        }
        
        public static string DurchmZylindrischerTolZonen {
            get {
                return ResourceManager.GetString("DurchmZylindrischerTolZonen", resourceCulture);
            }
        }
        
        public static string DuroplastFormmassen {
            get {
                return ResourceManager.GetString("DuroplastFormmassen", resourceCulture);
            }
        }
        
        public static string EditierschutzAufheben {
            get {
                return ResourceManager.GetString("EditierschutzAufheben", resourceCulture);
            }
        }
        
        public static string EinflussSchwAnisotropieKannKompensiertWerden {
            get {
                return ResourceManager.GetString("EinflussSchwAnisotropieKannKompensiertWerden", resourceCulture);
            }
        }
        
        public static string EinflussSchwAnisotropieKannNichtKompensiertWerden {
            get {
                return ResourceManager.GetString("EinflussSchwAnisotropieKannNichtKompensiertWerden", resourceCulture);
            }
        }
        
        public static string EingabenEntscheidungen_DP {
            get {
                return ResourceManager.GetString("EingabenEntscheidungen_DP", resourceCulture);
            }
        }
        
        public static string Einstellungen {
            get {
                return ResourceManager.GetString("Einstellungen", resourceCulture);
            }
        }
        
        public static string EintragLoeschen {
            get {
                return ResourceManager.GetString("EintragLoeschen", resourceCulture);
            }
        }
        
        public static string EModul {
            get {
                return ResourceManager.GetString("EModul", resourceCulture);
            }
        }
        
        public static string EModul3bis30 {
            get {
                return ResourceManager.GetString("EModul3bis30", resourceCulture);
            }
        }
        
        public static string EModuleGroesserGleich1200 {
            get {
                return ResourceManager.GetString("EModuleGroesserGleich1200", resourceCulture);
            }
        }
        
        public static string EModulGroesser1200 {
            get {
                return ResourceManager.GetString("EModulGroesser1200", resourceCulture);
            }
        }
        
        public static string EModulGroesser30Bis1200 {
            get {
                return ResourceManager.GetString("EModulGroesser30Bis1200", resourceCulture);
            }
        }
        
        public static string EModulGroeszerGleich1200 {
            get {
                return ResourceManager.GetString("EModulGroeszerGleich1200", resourceCulture);
            }
        }
        
        public static string EModulKleiner1200 {
            get {
                return ResourceManager.GetString("EModulKleiner1200", resourceCulture);
            }
        }
        
        public static string EModulKleiner3 {
            get {
                return ResourceManager.GetString("EModulKleiner3", resourceCulture);
            }
        }
        
        public static string erf__Toleranz_Durchm {
            get {
                return ResourceManager.GetString("erf. Toleranz-Durchm", resourceCulture);
            }
        }
        
        public static string ErforderlFunktionsabmasz_MM_DP {
            get {
                return ResourceManager.GetString("ErforderlFunktionsabmasz_MM_DP", resourceCulture);
            }
        }
        
        public static string erforderliches_Funktionsabmaß {
            get {
                return ResourceManager.GetString("erforderliches Funktionsabmaß", resourceCulture);
            }
        }
        
        public static string ErforderlTolDurchmesser_MM_DP {
            get {
                return ResourceManager.GetString("ErforderlTolDurchmesser_MM_DP", resourceCulture);
            }
        }
        
        public static string ErforderlToleranzDurchmesser_MM {
            get {
                return ResourceManager.GetString("ErforderlToleranzDurchmesser_MM", resourceCulture);
            }
        }
        
        public static string erhoeht {
            get {
                return ResourceManager.GetString("erhoeht", resourceCulture);
            }
        }
        
        public static string es_fehlen_noch_Eingaben_Entscheidungen {
            get {
                return ResourceManager.GetString("es fehlen noch Eingaben/Entscheidungen", resourceCulture);
            }
        }
        
        public static string Es_konnten_keine_Daten_gelesen_werden__Ggf__ist {
            get {
                return ResourceManager.GetString("Es konnten keine Daten gelesen werden. Ggf. ist", resourceCulture);
            }
        }
        
        public static string Es_liegen__noch__nicht_alle_Eingaben_Entscheidungen___ {
            get {
                return ResourceManager.GetString("Es liegen (noch) nicht alle Eingaben/Entscheidungen...", resourceCulture);
            }
        }
        
        public static string ExportVonMaszen {
            get {
                return ResourceManager.GetString("ExportVonMaszen", resourceCulture);
            }
        }
        
        public static string Extras {
            get {
                return ResourceManager.GetString("Extras", resourceCulture);
            }
        }
        
        public static string Fehler {
            get {
                return ResourceManager.GetString("Fehler", resourceCulture);
            }
        }
        
        public static string FehlerBeimSpeichern {
            get {
                return ResourceManager.GetString("FehlerBeimSpeichern", resourceCulture);
            }
        }
        
        public static string FehlerInitialisierung {
            get {
                return ResourceManager.GetString("FehlerInitialisierung", resourceCulture);
            }
        }
        
        public static string Fertigungstoleranzen_nach_DIN_ISO_20457___DIN_16742 {
            get {
                return ResourceManager.GetString("Fertigungstoleranzen nach DIN ISO 20457 / DIN 16742", resourceCulture);
            }
        }
        
        public static string FertigungsToleranzenNach {
            get {
                return ResourceManager.GetString("FertigungsToleranzenNach", resourceCulture);
            }
        }
        
        public static string Fertigungsverfahren {
            get {
                return ResourceManager.GetString("Fertigungsverfahren", resourceCulture);
            }
        }
        
        public static string Fertigungsverfahren_DP {
            get {
                return ResourceManager.GetString("Fertigungsverfahren_DP", resourceCulture);
            }
        }
        
        public static string Filter_zurücksetzen {
            get {
                return ResourceManager.GetString("Filter zurücksetzen", resourceCulture);
            }
        }
        
        public static string FlaechenFormToleranz {
            get {
                return ResourceManager.GetString("FlaechenFormToleranz", resourceCulture);
            }
        }
        
        public static string Fliesspressen {
            get {
                return ResourceManager.GetString("Fliesspressen", resourceCulture);
            }
        }
        
        public static string FluessigkristPolymere {
            get {
                return ResourceManager.GetString("FluessigkristPolymere", resourceCulture);
            }
        }
        
        public static string FMasseMitAusgepaegterSchwindAnisotropie {
            get {
                return ResourceManager.GetString("FMasseMitAusgepaegterSchwindAnisotropie", resourceCulture);
            }
        }
        
        public static string FMasseMitFuellUndVerstStoffe {
            get {
                return ResourceManager.GetString("FMasseMitFuellUndVerstStoffe", resourceCulture);
            }
        }
        
        public static string FMasseMitFuellVerstStoffen {
            get {
                return ResourceManager.GetString("FMasseMitFuellVerstStoffen", resourceCulture);
            }
        }
        
        public static string FMasseMitSwAnisotropie {
            get {
                return ResourceManager.GetString("FMasseMitSwAnisotropie", resourceCulture);
            }
        }
        
        public static string FMasseOhneFuellVerstStoffen {
            get {
                return ResourceManager.GetString("FMasseOhneFuellVerstStoffen", resourceCulture);
            }
        }
        
        public static string FMasseOhneSchwindAnisotropie {
            get {
                return ResourceManager.GetString("FMasseOhneSchwindAnisotropie", resourceCulture);
            }
        }
        
        public static string FMasseOhneSwAnisotropie {
            get {
                return ResourceManager.GetString("FMasseOhneSwAnisotropie", resourceCulture);
            }
        }
        
        public static string FmGruppeAmorpheTP {
            get {
                return ResourceManager.GetString("FmGruppeAmorpheTP", resourceCulture);
            }
        }
        
        public static string FmGruppeDuroplaste {
            get {
                return ResourceManager.GetString("FmGruppeDuroplaste", resourceCulture);
            }
        }
        
        public static string FmGruppeGMT {
            get {
                return ResourceManager.GetString("FmGruppeGMT", resourceCulture);
            }
        }
        
        public static string FmGruppeLCP {
            get {
                return ResourceManager.GetString("FmGruppeLCP", resourceCulture);
            }
        }
        
        public static string FmGruppeTeilkristallTp {
            get {
                return ResourceManager.GetString("FmGruppeTeilkristallTp", resourceCulture);
            }
        }
        
        public static string FmGruppeTPE {
            get {
                return ResourceManager.GetString("FmGruppeTPE", resourceCulture);
            }
        }
        
        public static string Formmasse {
            get {
                return ResourceManager.GetString("Formmasse", resourceCulture);
            }
        }
        
        public static string Formmasse_DP {
            get {
                return ResourceManager.GetString("Formmasse_DP", resourceCulture);
            }
        }
        
        public static string Formmassegruppen {
            get {
                return ResourceManager.GetString("Formmassegruppen", resourceCulture);
            }
        }
        
        public static string FormmasseSuchtext {
            get {
                return ResourceManager.GetString("FormmasseSuchtext", resourceCulture);
            }
        }
        
        public static string Formpressen {
            get {
                return ResourceManager.GetString("Formpressen", resourceCulture);
            }
        }
        
        public static string Formstoffsteifigkeit {
            get {
                return ResourceManager.GetString("Formstoffsteifigkeit", resourceCulture);
            }
        }
        
        public static string FormstoffsteifigkeitUndHaerte_DP {
            get {
                return ResourceManager.GetString("FormstoffsteifigkeitUndHaerte_DP", resourceCulture);
            }
        }
        
        public static string Freiluft_Klima {
            get {
                return ResourceManager.GetString("Freiluft-Klima", resourceCulture);
            }
        }
        
        public static string FuellVerstStoffeEModulSchwindung {
            get {
                return ResourceManager.GetString("FuellVerstStoffeEModulSchwindung", resourceCulture);
            }
        }
        
        public static string FuerLaengenmasze {
            get {
                return ResourceManager.GetString("FuerLaengenmasze", resourceCulture);
            }
        }
        
        public static string FuerPositionsAbstandsmasze {
            get {
                return ResourceManager.GetString("FuerPositionsAbstandsmasze", resourceCulture);
            }
        }
        
        public static string Funktionsabmaß__ob__ {
            get {
                return ResourceManager.GetString("Funktionsabmaß (ob.)", resourceCulture);
            }
        }
        
        public static string Funktionsabmaß__unt__ {
            get {
                return ResourceManager.GetString("Funktionsabmaß (unt.)", resourceCulture);
            }
        }
        
        public static string FunktionsAbmasz_MM {
            get {
                return ResourceManager.GetString("FunktionsAbmasz_MM", resourceCulture);
            }
        }
        
        public static string FunktionsAbmasz_PlusMinus {
            get {
                return ResourceManager.GetString("FunktionsAbmasz_PlusMinus", resourceCulture);
            }
        }
        
        public static string Geben_Sie_Ihre_Eingaben_ein__wählen_Sie_die_gewünschten_Optionen_und_klicken_Sie_auf___Suchen_Aktualisieren___ {
            get {
                return ResourceManager.GetString("Geben Sie Ihre Eingaben ein, wählen Sie die gewünschten Optionen und klicken Sie auf " +
                        "*[Suchen/Aktualisieren]*.", resourceCulture);
            }
        }
        
        public static string Geben_Sie_nachfolgend_an__in_welchen_Spalten {
            get {
                return ResourceManager.GetString("Geben Sie nachfolgend an, in welchen Spalten", resourceCulture);
            }
        }
        
        public static string Genaufertigung {
            get {
                return ResourceManager.GetString("Genaufertigung", resourceCulture);
            }
        }
        
        public static string GeomUndVerfahrensBedUnterschiedeGroesser10 {
            get {
                return ResourceManager.GetString("GeomUndVerfahrensBedUnterschiedeGroesser10", resourceCulture);
            }
        }
        
        public static string GeomUndVerfahrensBedUnterschiedeKleiner10 {
            get {
                return ResourceManager.GetString("GeomUndVerfahrensBedUnterschiedeKleiner10", resourceCulture);
            }
        }
        
        public static string GeoUndVerfahrensbedSchwindungsunterschiede_BezogenAuf {
            get {
                return ResourceManager.GetString("GeoUndVerfahrensbedSchwindungsunterschiede_BezogenAuf", resourceCulture);
            }
        }
        
        public static string GeoUndVerfahrensbedSchwindungsunterschiede_DP {
            get {
                return ResourceManager.GetString("GeoUndVerfahrensbedSchwindungsunterschiede_DP", resourceCulture);
            }
        }
        
        public static string GewToleranzreihe {
            get {
                return ResourceManager.GetString("GewToleranzreihe", resourceCulture);
            }
        }
        
        public static string GewTolReiheAlsNichtEditierbarMarkieren {
            get {
                return ResourceManager.GetString("GewTolReiheAlsNichtEditierbarMarkieren", resourceCulture);
            }
        }
        
        public static string GlasmattenverstTp {
            get {
                return ResourceManager.GetString("GlasmattenverstTp", resourceCulture);
            }
        }
        
        public static string GrenzmaszFuerGroessenmasze {
            get {
                return ResourceManager.GetString("GrenzmaszFuerGroessenmasze", resourceCulture);
            }
        }
        
        public static string Gross_Ja {
            get {
                return ResourceManager.GetString("Gross_Ja", resourceCulture);
            }
        }
        
        public static string Gross_Nein {
            get {
                return ResourceManager.GetString("Gross_Nein", resourceCulture);
            }
        }
        
        public static string HaerteShoreA50bis90 {
            get {
                return ResourceManager.GetString("HaerteShoreA50bis90", resourceCulture);
            }
        }
        
        public static string HaerteShoreAKleiner50 {
            get {
                return ResourceManager.GetString("HaerteShoreAKleiner50", resourceCulture);
            }
        }
        
        public static string HaerteShoreDGroesser35 {
            get {
                return ResourceManager.GetString("HaerteShoreDGroesser35", resourceCulture);
            }
        }
        
        public static string Handelsprodukte {
            get {
                return ResourceManager.GetString("Handelsprodukte", resourceCulture);
            }
        }
        
        public static string Hinweis {
            get {
                return ResourceManager.GetString("Hinweis", resourceCulture);
            }
        }
        
        public static string HinweisRealisierbarkeitFunktionsTolDurchmesser {
            get {
                return ResourceManager.GetString("HinweisRealisierbarkeitFunktionsTolDurchmesser", resourceCulture);
            }
        }
        
        public static string HinweisRealisierbarkeitFuntionsabmasz {
            get {
                return ResourceManager.GetString("HinweisRealisierbarkeitFuntionsabmasz", resourceCulture);
            }
        }
        
        public static string hoch {
            get {
                return ResourceManager.GetString("hoch", resourceCulture);
            }
        }
        
        public static string ImportVonMaszen {
            get {
                return ResourceManager.GetString("ImportVonMaszen", resourceCulture);
            }
        }
        
        public static string In_der_DEMO_Version_werden_nur_Mittenmaße_im_Bereich_von_5___55_mm_unterstützt_ {
            get {
                return ResourceManager.GetString("In der DEMO-Version werden nur Mittenmaße im Bereich von 5...55 mm unterstützt.", resourceCulture);
            }
        }
        
        public static string InfoUeber {
            get {
                return ResourceManager.GetString("InfoUeber", resourceCulture);
            }
        }
        
        public static string Klein_Ja {
            get {
                return ResourceManager.GetString("Klein_Ja", resourceCulture);
            }
        }
        
        public static string Klein_Nein {
            get {
                return ResourceManager.GetString("Klein_Nein", resourceCulture);
            }
        }
        
        public static string KritischePruefungBedingungen {
            get {
                return ResourceManager.GetString("KritischePruefungBedingungen", resourceCulture);
            }
        }
        
        public static string LaengenMasze_DP {
            get {
                return ResourceManager.GetString("LaengenMasze_DP", resourceCulture);
            }
        }
        
        public static string LinienFormtoleranz {
            get {
                return ResourceManager.GetString("LinienFormtoleranz", resourceCulture);
            }
        }
        
        public static string Maß_Vergrößerung {
            get {
                return ResourceManager.GetString("Maß-Vergrößerung", resourceCulture);
            }
        }
        
        public static string Maß_Verkleinerung {
            get {
                return ResourceManager.GetString("Maß-Verkleinerung", resourceCulture);
            }
        }
        
        public static string Maße__die_außerhalb_des_Gültigkeitsbereiches___ {
            get {
                return ResourceManager.GetString("Maße, die außerhalb des Gültigkeitsbereiches...", resourceCulture);
            }
        }
        
        public static string Maße__Toleranzen_und_Passungen {
            get {
                return ResourceManager.GetString("Maße, Toleranzen und Passungen", resourceCulture);
            }
        }
        
        public static string Maße__Toleranzen_und_Passungen_unter_Anwendungsbedingungen {
            get {
                return ResourceManager.GetString("Maße, Toleranzen und Passungen unter Anwendungsbedingungen", resourceCulture);
            }
        }
        
        public static string MaszangabeInMM {
            get {
                return ResourceManager.GetString("MaszangabeInMM", resourceCulture);
            }
        }
        
        public static string MaxVSchwindungGroesser0Komma5Prozent {
            get {
                return ResourceManager.GetString("MaxVSchwindungGroesser0Komma5Prozent", resourceCulture);
            }
        }
        
        public static string MaxVSchwindungGroesserGleich0Komma5Prozent {
            get {
                return ResourceManager.GetString("MaxVSchwindungGroesserGleich0Komma5Prozent", resourceCulture);
            }
        }
        
        public static string MaxVSchwindungGroesserGleich5Prozent {
            get {
                return ResourceManager.GetString("MaxVSchwindungGroesserGleich5Prozent", resourceCulture);
            }
        }
        
        public static string MaxVSchwindungKleiner0Komma5 {
            get {
                return ResourceManager.GetString("MaxVSchwindungKleiner0Komma5", resourceCulture);
            }
        }
        
        public static string MaxVSchwindungKleiner0Komma5Prozent {
            get {
                return ResourceManager.GetString("MaxVSchwindungKleiner0Komma5Prozent", resourceCulture);
            }
        }
        
        public static string MaxVSchwindungKleinerGleich0Komma5Prozent {
            get {
                return ResourceManager.GetString("MaxVSchwindungKleinerGleich0Komma5Prozent", resourceCulture);
            }
        }
        
        public static string MethodeVerfahrensFormasseZuordnung {
            get {
                return ResourceManager.GetString("MethodeVerfahrensFormasseZuordnung", resourceCulture);
            }
        }
        
        public static string MethodeVerfahrensFormasseZuordnung_DP {
            get {
                return ResourceManager.GetString("MethodeVerfahrensFormasseZuordnung_DP", resourceCulture);
            }
        }
        
        public static string MoeglFertigungsabmasz_MM {
            get {
                return ResourceManager.GetString("MoeglFertigungsabmasz_MM", resourceCulture);
            }
        }
        
        public static string MoeglFertigungsAbmasze_pmMM {
            get {
                return ResourceManager.GetString("MoeglFertigungsAbmasze_pmMM", resourceCulture);
            }
        }
        
        public static string MoeglFunktionsAbmasz {
            get {
                return ResourceManager.GetString("MoeglFunktionsAbmasz", resourceCulture);
            }
        }
        
        public static string MoeglTolDurchmesser_MM {
            get {
                return ResourceManager.GetString("MoeglTolDurchmesser_MM", resourceCulture);
            }
        }
        
        public static string MoeglToleranzDurchmesser_MM {
            get {
                return ResourceManager.GetString("MoeglToleranzDurchmesser_MM", resourceCulture);
            }
        }
        
        public static string möglicher_Toleranz_Durchm {
            get {
                return ResourceManager.GetString("möglicher Toleranz-Durchm", resourceCulture);
            }
        }
        
        public static string mögliches_Fertigungsabmaß {
            get {
                return ResourceManager.GetString("mögliches Fertigungsabmaß", resourceCulture);
            }
        }
        
        public static string Nach {
            get {
                return ResourceManager.GetString("Nach", resourceCulture);
            }
        }
        
        public static string Nenngroessenmasz {
            get {
                return ResourceManager.GetString("Nenngroessenmasz", resourceCulture);
            }
        }
        
        public static string Nenngroessenmasz_MM {
            get {
                return ResourceManager.GetString("Nenngroessenmasz_MM", resourceCulture);
            }
        }
        
        public static string Nenngroessenmasz_MM_DP {
            get {
                return ResourceManager.GetString("Nenngroessenmasz_MM_DP", resourceCulture);
            }
        }
        
        public static string Nennmasz {
            get {
                return ResourceManager.GetString("Nennmasz", resourceCulture);
            }
        }
        
        public static string NeuesProjekt {
            get {
                return ResourceManager.GetString("NeuesProjekt", resourceCulture);
            }
        }
        
        public static string Nicht_gespeicherte_Daten_gehen_verloren__Wollen_Sie_fortfahren_ {
            get {
                return ResourceManager.GetString("Nicht gespeicherte Daten gehen verloren. Wollen Sie fortfahren?", resourceCulture);
            }
        }
        
        public static string NichtAlleKombinationenPraktischVerfuegbar {
            get {
                return ResourceManager.GetString("NichtAlleKombinationenPraktischVerfuegbar", resourceCulture);
            }
        }
        
        public static string NichtWkzGebMasze {
            get {
                return ResourceManager.GetString("NichtWkzGebMasze", resourceCulture);
            }
        }
        
        public static string normal {
            get {
                return ResourceManager.GetString("normal", resourceCulture);
            }
        }
        
        public static string Normalfertigung {
            get {
                return ResourceManager.GetString("Normalfertigung", resourceCulture);
            }
        }
        
        public static string NW_DP {
            get {
                return ResourceManager.GetString("NW_DP", resourceCulture);
            }
        }
        
        public static string OptionaleEingabemoeglichkeit {
            get {
                return ResourceManager.GetString("OptionaleEingabemoeglichkeit", resourceCulture);
            }
        }
        
        public static string PosTolerierung_DP {
            get {
                return ResourceManager.GetString("PosTolerierung_DP", resourceCulture);
            }
        }
        
        public static string Praezisionsfertigung {
            get {
                return ResourceManager.GetString("Praezisionsfertigung", resourceCulture);
            }
        }
        
        public static string PraezisionsSonderfertigung {
            get {
                return ResourceManager.GetString("PraezisionsSonderfertigung", resourceCulture);
            }
        }
        
        public static string ProfileFormAbwTolerierungNichtMoeglich {
            get {
                return ResourceManager.GetString("ProfileFormAbwTolerierungNichtMoeglich", resourceCulture);
            }
        }
        
        public static string Profilformabweichungen_DP {
            get {
                return ResourceManager.GetString("Profilformabweichungen_DP", resourceCulture);
            }
        }
        
        public static string ProfilformToleranzen {
            get {
                return ResourceManager.GetString("ProfilformToleranzen", resourceCulture);
            }
        }
        
        public static string ProgramIsRunning {
            get {
                return ResourceManager.GetString("ProgramIsRunning", resourceCulture);
            }
        }
        
        public static string Programm {
            get {
                return ResourceManager.GetString("Programm", resourceCulture);
            }
        }
        
        public static string ProgrammWirdBeendet {
            get {
                return ResourceManager.GetString("ProgrammWirdBeendet", resourceCulture);
            }
        }
        
        public static string ProjektBezeichnung {
            get {
                return ResourceManager.GetString("ProjektBezeichnung", resourceCulture);
            }
        }
        
        public static string ProjektFormteil {
            get {
                return ResourceManager.GetString("ProjektFormteil", resourceCulture);
            }
        }
        
        public static string ProjektFormteilBearbeiten {
            get {
                return ResourceManager.GetString("ProjektFormteilBearbeiten", resourceCulture);
            }
        }
        
        public static string ProjektLaden {
            get {
                return ResourceManager.GetString("ProjektLaden", resourceCulture);
            }
        }
        
        public static string ProjektName_DP {
            get {
                return ResourceManager.GetString("ProjektName_DP", resourceCulture);
            }
        }
        
        public static string ProjektSpeichern {
            get {
                return ResourceManager.GetString("ProjektSpeichern", resourceCulture);
            }
        }
        
        public static string ProjektSpeichernAls {
            get {
                return ResourceManager.GetString("ProjektSpeichernAls", resourceCulture);
            }
        }
        
        public static string ProjektVerwaltung {
            get {
                return ResourceManager.GetString("ProjektVerwaltung", resourceCulture);
            }
        }
        
        public static string Punktbewertung {
            get {
                return ResourceManager.GetString("Punktbewertung", resourceCulture);
            }
        }
        
        public static string Punkte_Einzelbewertung_mittels__Zuordnungshilfen___P1P2P3P4 {
            get {
                return ResourceManager.GetString("Punkte-Einzelbewertung mittels \'Zuordnungshilfen\': P1P2P3P4", resourceCulture);
            }
        }
        
        public static string PunkteEinzelbewertung_nach_DIN_ISO_20457_P1P2P3P4 {
            get {
                return ResourceManager.GetString("PunkteEinzelbewertung nach DIN ISO 20457 P1P2P3P4", resourceCulture);
            }
        }
        
        public static string Raumluft_Klima {
            get {
                return ResourceManager.GetString("Raumluft-Klima", resourceCulture);
            }
        }
        
        public static string RealisierbareTolReiheErmitteln {
            get {
                return ResourceManager.GetString("RealisierbareTolReiheErmitteln", resourceCulture);
            }
        }
        
        public static string RealisierbarkeitFunktionsabmasz {
            get {
                return ResourceManager.GetString("RealisierbarkeitFunktionsabmasz", resourceCulture);
            }
        }
        
        public static string RealisierbarkeitFunktionsmasze {
            get {
                return ResourceManager.GetString("RealisierbarkeitFunktionsmasze", resourceCulture);
            }
        }
        
        public static string RelisierbareTolreiheErmitteln {
            get {
                return ResourceManager.GetString("RelisierbareTolreiheErmitteln", resourceCulture);
            }
        }
        
        public static string Rotationsformen {
            get {
                return ResourceManager.GetString("Rotationsformen", resourceCulture);
            }
        }
        
        public static string RTR_1Computergestuetzt {
            get {
                return ResourceManager.GetString("RTR_1Computergestuetzt", resourceCulture);
            }
        }
        
        public static string RTR_1Formteilkonstruktion {
            get {
                return ResourceManager.GetString("RTR_1Formteilkonstruktion", resourceCulture);
            }
        }
        
        public static string RTR_1WenigeEngTolMasze {
            get {
                return ResourceManager.GetString("RTR_1WenigeEngTolMasze", resourceCulture);
            }
        }
        
        public static string RTR_2FormmasseRecyclat {
            get {
                return ResourceManager.GetString("RTR_2FormmasseRecyclat", resourceCulture);
            }
        }
        
        public static string RTR_2KeinRecyclat {
            get {
                return ResourceManager.GetString("RTR_2KeinRecyclat", resourceCulture);
            }
        }
        
        public static string RTR_2MaszRelevanteEigeschalfteBeruecksichtigt {
            get {
                return ResourceManager.GetString("RTR_2MaszRelevanteEigeschalfteBeruecksichtigt", resourceCulture);
            }
        }
        
        public static string RTR_2TypewareMitLiefertoleranzen {
            get {
                return ResourceManager.GetString("RTR_2TypewareMitLiefertoleranzen", resourceCulture);
            }
        }
        
        public static string RTR_2TypewareWirdEingesetzt {
            get {
                return ResourceManager.GetString("RTR_2TypewareWirdEingesetzt", resourceCulture);
            }
        }
        
        public static string RTR_3Fertigungsbedingungen {
            get {
                return ResourceManager.GetString("RTR_3Fertigungsbedingungen", resourceCulture);
            }
        }
        
        public static string RTR_3FertigungUnterKlimabedinungen {
            get {
                return ResourceManager.GetString("RTR_3FertigungUnterKlimabedinungen", resourceCulture);
            }
        }
        
        public static string RTR_3GeregelteSgm {
            get {
                return ResourceManager.GetString("RTR_3GeregelteSgm", resourceCulture);
            }
        }
        
        public static string RTR_3NormaleWerkstattUmgebung {
            get {
                return ResourceManager.GetString("RTR_3NormaleWerkstattUmgebung", resourceCulture);
            }
        }
        
        public static string RTR_3StandardSgMaschinen {
            get {
                return ResourceManager.GetString("RTR_3StandardSgMaschinen", resourceCulture);
            }
        }
        
        public static string RTR_4AngelerntesPersonal {
            get {
                return ResourceManager.GetString("RTR_4AngelerntesPersonal", resourceCulture);
            }
        }
        
        public static string RTR_4BesondersGeschultesPersonal {
            get {
                return ResourceManager.GetString("RTR_4BesondersGeschultesPersonal", resourceCulture);
            }
        }
        
        public static string RTR_4FachspezPersonal {
            get {
                return ResourceManager.GetString("RTR_4FachspezPersonal", resourceCulture);
            }
        }
        
        public static string RTR_4Personal {
            get {
                return ResourceManager.GetString("RTR_4Personal", resourceCulture);
            }
        }
        
        public static string RTR_5Einlegeteile {
            get {
                return ResourceManager.GetString("RTR_5Einlegeteile", resourceCulture);
            }
        }
        
        public static string RTR_5EinlegeTeileMitRedTolreanzen {
            get {
                return ResourceManager.GetString("RTR_5EinlegeTeileMitRedTolreanzen", resourceCulture);
            }
        }
        
        public static string RTR_5Handlingsgeraet {
            get {
                return ResourceManager.GetString("RTR_5Handlingsgeraet", resourceCulture);
            }
        }
        
        public static string RTR_5KeineEinlegeteile {
            get {
                return ResourceManager.GetString("RTR_5KeineEinlegeteile", resourceCulture);
            }
        }
        
        public static string RTR_6HoeheAnforderungenTemperierung {
            get {
                return ResourceManager.GetString("RTR_6HoeheAnforderungenTemperierung", resourceCulture);
            }
        }
        
        public static string RTR_6NormaleAnfertGenauigkeit {
            get {
                return ResourceManager.GetString("RTR_6NormaleAnfertGenauigkeit", resourceCulture);
            }
        }
        
        public static string RTR_6Werkzeuge {
            get {
                return ResourceManager.GetString("RTR_6Werkzeuge", resourceCulture);
            }
        }
        
        public static string RTR_7EngmaschigePruefung {
            get {
                return ResourceManager.GetString("RTR_7EngmaschigePruefung", resourceCulture);
            }
        }
        
        public static string RTR_7MitSpeziellenMaszPruefungen {
            get {
                return ResourceManager.GetString("RTR_7MitSpeziellenMaszPruefungen", resourceCulture);
            }
        }
        
        public static string RTR_7QS {
            get {
                return ResourceManager.GetString("RTR_7QS", resourceCulture);
            }
        }
        
        public static string RTR_7UeblichePruefung {
            get {
                return ResourceManager.GetString("RTR_7UeblichePruefung", resourceCulture);
            }
        }
        
        public static string RTR_8SpezielleVerpackung {
            get {
                return ResourceManager.GetString("RTR_8SpezielleVerpackung", resourceCulture);
            }
        }
        
        public static string RTR_8UeblicheBedingungen {
            get {
                return ResourceManager.GetString("RTR_8UeblicheBedingungen", resourceCulture);
            }
        }
        
        public static string RTR_8VerpackungTransport {
            get {
                return ResourceManager.GetString("RTR_8VerpackungTransport", resourceCulture);
            }
        }
        
        public static string RTR_EingabeZuruecksetzen {
            get {
                return ResourceManager.GetString("RTR_EingabeZuruecksetzen", resourceCulture);
            }
        }
        
        public static string RTR_RealisierbareTolReihe {
            get {
                return ResourceManager.GetString("RTR_RealisierbareTolReihe", resourceCulture);
            }
        }
        
        public static string SchwAnisotropieNichtNennenswert {
            get {
                return ResourceManager.GetString("SchwAnisotropieNichtNennenswert", resourceCulture);
            }
        }
        
        public static string SchwindAnisotropieNichtNennenswert {
            get {
                return ResourceManager.GetString("SchwindAnisotropieNichtNennenswert", resourceCulture);
            }
        }
        
        public static string SchwindungSchwindungsanisotropie_DP {
            get {
                return ResourceManager.GetString("SchwindungSchwindungsanisotropie_DP", resourceCulture);
            }
        }
        
        public static string SchwindungsUnterschiede10Prozent {
            get {
                return ResourceManager.GetString("SchwindungsUnterschiede10Prozent", resourceCulture);
            }
        }
        
        public static string SchwindungsUnterschiede20Prozent {
            get {
                return ResourceManager.GetString("SchwindungsUnterschiede20Prozent", resourceCulture);
            }
        }
        
        public static string SchwindungsUnterschiedeGroesser30Prozent {
            get {
                return ResourceManager.GetString("SchwindungsUnterschiedeGroesser30Prozent", resourceCulture);
            }
        }
        
        public static string SchwindUnterscheideBezogenAuf {
            get {
                return ResourceManager.GetString("SchwindUnterscheideBezogenAuf", resourceCulture);
            }
        }
        
        public static string SchwUnterschiedeCa10Prozent {
            get {
                return ResourceManager.GetString("SchwUnterschiedeCa10Prozent", resourceCulture);
            }
        }
        
        public static string SchwUnterschiedeCa20Prozent {
            get {
                return ResourceManager.GetString("SchwUnterschiedeCa20Prozent", resourceCulture);
            }
        }
        
        public static string SchwUnterschiedeGroesserGleich30Prozent {
            get {
                return ResourceManager.GetString("SchwUnterschiedeGroesserGleich30Prozent", resourceCulture);
            }
        }
        
        public static string sehr_hoch {
            get {
                return ResourceManager.GetString("sehr_hoch", resourceCulture);
            }
        }
        
        public static string SetzeMarkierungWennWanddickenmasz {
            get {
                return ResourceManager.GetString("SetzeMarkierungWennWanddickenmasz", resourceCulture);
            }
        }
        
        public static string SetzeMarkierungWennWkzGebunden {
            get {
                return ResourceManager.GetString("SetzeMarkierungWennWkzGebunden", resourceCulture);
            }
        }
        
        public static string ShoreHaerte_DP {
            get {
                return ResourceManager.GetString("ShoreHaerte_DP", resourceCulture);
            }
        }
        
        public static string Sind_die_Bedingungen_für_ein_Wanddickenmaß_erfüllt__so_soll {
            get {
                return ResourceManager.GetString("Sind die Bedingungen für ein Wanddickenmaß erfüllt, so soll", resourceCulture);
            }
        }
        
        public static string Sind_die_Bedingungen_für_ein_werkzeuggebundenes_Maß_erfüllt__so_soll {
            get {
                return ResourceManager.GetString("Sind die Bedingungen für ein werkzeuggebundenes Maß erfüllt, so soll", resourceCulture);
            }
        }
        
        public static string SonstigeAngaben {
            get {
                return ResourceManager.GetString("SonstigeAngaben", resourceCulture);
            }
        }
        
        public static string Sonstiges_Maß {
            get {
                return ResourceManager.GetString("Sonstiges Maß", resourceCulture);
            }
        }
        
        public static string Spritzgiessen {
            get {
                return ResourceManager.GetString("Spritzgiessen", resourceCulture);
            }
        }
        
        public static string Spritzprägen {
            get {
                return ResourceManager.GetString("Spritzprägen", resourceCulture);
            }
        }
        
        public static string Spritzpressen {
            get {
                return ResourceManager.GetString("Spritzpressen", resourceCulture);
            }
        }
        
        public static string StueckKosten {
            get {
                return ResourceManager.GetString("StueckKosten", resourceCulture);
            }
        }
        
        public static string SuchenAktualisieren {
            get {
                return ResourceManager.GetString("SuchenAktualisieren", resourceCulture);
            }
        }
        
        public static string SWUnterschiedeBedingtGenauKleiner20Prozent {
            get {
                return ResourceManager.GetString("SWUnterschiedeBedingtGenauKleiner20Prozent", resourceCulture);
            }
        }
        
        public static string SWUnterschiedeGenauKleiner10Prozent {
            get {
                return ResourceManager.GetString("SWUnterschiedeGenauKleiner10Prozent", resourceCulture);
            }
        }
        
        public static string SWUnterschiedeUngenauGroesser20Prozent {
            get {
                return ResourceManager.GetString("SWUnterschiedeUngenauGroesser20Prozent", resourceCulture);
            }
        }
        
        public static string TeilkristallineThermoplaste {
            get {
                return ResourceManager.GetString("TeilkristallineThermoplaste", resourceCulture);
            }
        }
        
        public static string TG_DP {
            get {
                return ResourceManager.GetString("TG_DP", resourceCulture);
            }
        }
        
        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        public static string TitleAC {
            get {
                return ResourceManager.GetString("TitleAC", resourceCulture);
            }
        }
        
        public static string ToleranzeGruppe {
            get {
                return ResourceManager.GetString("ToleranzeGruppe", resourceCulture);
            }
        }
        
        public static string Toleranzen_für_Kunststoff_Formteile_nach_DIN_ISO_20457___DIN_16742 {
            get {
                return ResourceManager.GetString("Toleranzen für Kunststoff-Formteile nach DIN ISO 20457 / DIN 16742", resourceCulture);
            }
        }
        
        public static string ToleranzGruppe {
            get {
                return ResourceManager.GetString("ToleranzGruppe", resourceCulture);
            }
        }
        
        public static string Toleranzgruppe_bestimmen {
            get {
                return ResourceManager.GetString("Toleranzgruppe bestimmen", resourceCulture);
            }
        }
        
        public static string Toleranzgruppe_nach_DIN_ISO_20457 {
            get {
                return ResourceManager.GetString("Toleranzgruppe nach DIN ISO 20457", resourceCulture);
            }
        }
        
        public static string ToleranzGruppen {
            get {
                return ResourceManager.GetString("ToleranzGruppen", resourceCulture);
            }
        }
        
        public static string Toleranzreihe {
            get {
                return ResourceManager.GetString("Toleranzreihe", resourceCulture);
            }
        }
        
        public static string ToleranzReihen {
            get {
                return ResourceManager.GetString("ToleranzReihen", resourceCulture);
            }
        }
        
        public static string Toleranzwert {
            get {
                return ResourceManager.GetString("Toleranzwert", resourceCulture);
            }
        }
        
        public static string Toleranzwert_MM {
            get {
                return ResourceManager.GetString("Toleranzwert_MM", resourceCulture);
            }
        }
        
        public static string ToleranzwerteNachDin16742 {
            get {
                return ResourceManager.GetString("ToleranzwerteNachDin16742", resourceCulture);
            }
        }
        
        public static string ToleranzwerteNachIso20457 {
            get {
                return ResourceManager.GetString("ToleranzwerteNachIso20457", resourceCulture);
            }
        }
        
        public static string Tolerierungsart {
            get {
                return ResourceManager.GetString("Tolerierungsart", resourceCulture);
            }
        }
        
        public static string TolFuerProfilformabweichungen {
            get {
                return ResourceManager.GetString("TolFuerProfilformabweichungen", resourceCulture);
            }
        }
        
        public static string TolLaengenmasze {
            get {
                return ResourceManager.GetString("TolLaengenmasze", resourceCulture);
            }
        }
        
        public static string TolWerteTabellen {
            get {
                return ResourceManager.GetString("TolWerteTabellen", resourceCulture);
            }
        }
        
        public static string Typ {
            get {
                return ResourceManager.GetString("Typ", resourceCulture);
            }
        }
        
        public static string VerarbeitungSchwindung_Prozent {
            get {
                return ResourceManager.GetString("VerarbeitungSchwindung_Prozent", resourceCulture);
            }
        }
        
        public static string VerarbeitungsSchwindung {
            get {
                return ResourceManager.GetString("VerarbeitungsSchwindung", resourceCulture);
            }
        }
        
        public static string Verarbeitungsschwindung_DP {
            get {
                return ResourceManager.GetString("Verarbeitungsschwindung_DP", resourceCulture);
            }
        }
        
        public static string VerarbSchwindung1Bis2Prozent {
            get {
                return ResourceManager.GetString("VerarbSchwindung1Bis2Prozent", resourceCulture);
            }
        }
        
        public static string VerarbSchwindungsBereiche {
            get {
                return ResourceManager.GetString("VerarbSchwindungsBereiche", resourceCulture);
            }
        }
        
        public static string VereinbarungDirektePosToleranzen {
            get {
                return ResourceManager.GetString("VereinbarungDirektePosToleranzen", resourceCulture);
            }
        }
        
        public static string VereinbarungProfilFormToleranzen {
            get {
                return ResourceManager.GetString("VereinbarungProfilFormToleranzen", resourceCulture);
            }
        }
        
        public static string Vereinbarungspfl {
            get {
                return ResourceManager.GetString("Vereinbarungspfl", resourceCulture);
            }
        }
        
        public static string VereinbarungspflichtMitHersteller {
            get {
                return ResourceManager.GetString("VereinbarungspflichtMitHersteller", resourceCulture);
            }
        }
        
        public static string Verfahren {
            get {
                return ResourceManager.GetString("Verfahren", resourceCulture);
            }
        }
        
        public static string VerwendeteToleranzwerte {
            get {
                return ResourceManager.GetString("VerwendeteToleranzwerte", resourceCulture);
            }
        }
        
        public static string VSchwindung1Bis2Prozent {
            get {
                return ResourceManager.GetString("VSchwindung1Bis2Prozent", resourceCulture);
            }
        }
        
        public static string VSchwindungAnisotropie {
            get {
                return ResourceManager.GetString("VSchwindungAnisotropie", resourceCulture);
            }
        }
        
        public static string VSchwindungGroesser0Komma5 {
            get {
                return ResourceManager.GetString("VSchwindungGroesser0Komma5", resourceCulture);
            }
        }
        
        public static string VSchwindungGroesser0Komma5MitGroesser10Prozent {
            get {
                return ResourceManager.GetString("VSchwindungGroesser0Komma5MitGroesser10Prozent", resourceCulture);
            }
        }
        
        public static string VSchwindungGroesser0Komma5MitMax10Prozent {
            get {
                return ResourceManager.GetString("VSchwindungGroesser0Komma5MitMax10Prozent", resourceCulture);
            }
        }
        
        public static string VSchwindungGroesser0Komma5Prozent {
            get {
                return ResourceManager.GetString("VSchwindungGroesser0Komma5Prozent", resourceCulture);
            }
        }
        
        public static string VSchwindungGroesser0Komma5ProzentMitUnterscheidenGroesser10Prozent {
            get {
                return ResourceManager.GetString("VSchwindungGroesser0Komma5ProzentMitUnterscheidenGroesser10Prozent", resourceCulture);
            }
        }
        
        public static string VSchwindungGroesser0Komma5ProzentMitUnterscheidenMax10Prozent {
            get {
                return ResourceManager.GetString("VSchwindungGroesser0Komma5ProzentMitUnterscheidenMax10Prozent", resourceCulture);
            }
        }
        
        public static string VSchwindungGroesser1Komma5Prozent {
            get {
                return ResourceManager.GetString("VSchwindungGroesser1Komma5Prozent", resourceCulture);
            }
        }
        
        public static string VSchwindungGroesser2Prozent {
            get {
                return ResourceManager.GetString("VSchwindungGroesser2Prozent", resourceCulture);
            }
        }
        
        public static string VSchwindungGroesserGleich1Komma5 {
            get {
                return ResourceManager.GetString("VSchwindungGroesserGleich1Komma5", resourceCulture);
            }
        }
        
        public static string VSchwindungKleiner0Komma5 {
            get {
                return ResourceManager.GetString("VSchwindungKleiner0Komma5", resourceCulture);
            }
        }
        
        public static string VSchwindungKleiner0Komma5Prozent {
            get {
                return ResourceManager.GetString("VSchwindungKleiner0Komma5Prozent", resourceCulture);
            }
        }
        
        public static string VSchwindungKleiner1Komma5Prozent {
            get {
                return ResourceManager.GetString("VSchwindungKleiner1Komma5Prozent", resourceCulture);
            }
        }
        
        public static string VSchwindungKleiner1Prozent {
            get {
                return ResourceManager.GetString("VSchwindungKleiner1Prozent", resourceCulture);
            }
        }
        
        public static string W_DP {
            get {
                return ResourceManager.GetString("W_DP", resourceCulture);
            }
        }
        
        public static string Wählen_Sie_eine_Bewertungsmethode_zur_Bestimmung_der_Toleranzgruppe_aus_ {
            get {
                return ResourceManager.GetString("Wählen Sie eine Bewertungsmethode zur Bestimmung der Toleranzgruppe aus.", resourceCulture);
            }
        }
        
        public static string WanddickenMasz {
            get {
                return ResourceManager.GetString("WanddickenMasz", resourceCulture);
            }
        }
        
        public static string Wanddickenmasz_DP {
            get {
                return ResourceManager.GetString("Wanddickenmasz_DP", resourceCulture);
            }
        }
        
        public static string Wärmedehnzahl_für_Kunststoffe {
            get {
                return ResourceManager.GetString("Wärmedehnzahl für Kunststoffe", resourceCulture);
            }
        }
        
        public static string WeichelastTp_TPE {
            get {
                return ResourceManager.GetString("WeichelastTp_TPE", resourceCulture);
            }
        }
        
        public static string WerkzeugGebMasze {
            get {
                return ResourceManager.GetString("WerkzeugGebMasze", resourceCulture);
            }
        }
        
        public static string Werkzeuggebunden {
            get {
                return ResourceManager.GetString("Werkzeuggebunden", resourceCulture);
            }
        }
        
        public static string WerkzeugGebundenesMasz_DP {
            get {
                return ResourceManager.GetString("WerkzeugGebundenesMasz_DP", resourceCulture);
            }
        }
        
        public static string Wollen_Sie_das_Maß_wirklich_löschen_ {
            get {
                return ResourceManager.GetString("Wollen Sie das Maß wirklich löschen?", resourceCulture);
            }
        }
        
        public static string Wollen_Sie_die_Anwendungsbedingung_wirklich_löschen_ {
            get {
                return ResourceManager.GetString("Wollen Sie die Anwendungsbedingung wirklich löschen?", resourceCulture);
            }
        }
        
        public static string Wollen_Sie_die_Passung_wirklich_löschen_ {
            get {
                return ResourceManager.GetString("Wollen Sie die Passung wirklich löschen?", resourceCulture);
            }
        }
        
        public static string ZB_HandelsprodukteVectraXydar {
            get {
                return ResourceManager.GetString("ZB_HandelsprodukteVectraXydar", resourceCulture);
            }
        }
        
        public static string ZB_TpImpregnierteGlasmattenPrepregs {
            get {
                return ResourceManager.GetString("ZB_TpImpregnierteGlasmattenPrepregs", resourceCulture);
            }
        }
        
        public static string Zeile__ab_der_die_eigentlichen_Daten_beginnen {
            get {
                return ResourceManager.GetString("Zeile, ab der die eigentlichen Daten beginnen", resourceCulture);
            }
        }
        
        public static string Zoom100Prozent {
            get {
                return ResourceManager.GetString("Zoom100Prozent", resourceCulture);
            }
        }
        
        public static string ZuletztGespeichert_DP {
            get {
                return ResourceManager.GetString("ZuletztGespeichert_DP", resourceCulture);
            }
        }
        
        public static string Zuordnungshilfen {
            get {
                return ResourceManager.GetString("Zuordnungshilfen", resourceCulture);
            }
        }
    }
}
