namespace Brimeto.JaldaVik.CropInsurance.Service.GreatAgService {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.greatag.com/GreatAg/2010/09")]
    public class PlantingPolygon : BaseDataContract, IFwPlantingPolygon, IFwData {
        
        private ShareHolder[] additionalShareHoldersField;
        
        private string commonNameField;
        
        private string farmNameField;
        
        private string fSAFarmField;
        
        private string fSAFieldField;
        
        private string fSATractField;
        
        private string legalSectionField;
        
        private string legalTownshipField;
        
        private string legalRangeField;
        
        private string fIPSCountyCodeField;
        
        private string fIPSStateCodeField;
        
        private decimal insuredSharePercentField;
        
        private bool insuredSharePercentFieldSpecified;
        
        private int intendedHarvestYearField;
        
        private bool intendedHarvestYearFieldSpecified;
        
        private PlantingOccurrence[] plantingDataField;
        
        private string rMACropCodeField;
        
        private string rMAPracticeCodeField;
        
        private string rMATypeCodeField;
        
        private string wKTPolygonField;
        
        private decimal plantedAcresField;
        
        private bool plantedAcresFieldSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
        public ShareHolder[] additionalShareHolders {
            get {
                return this.additionalShareHoldersField;
            }
            set {
                this.additionalShareHoldersField = value;
                this.RaisePropertyChanged("additionalShareHolders");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string commonName {
            get {
                return this.commonNameField;
            }
            set {
                this.commonNameField = value;
                this.RaisePropertyChanged("commonName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string farmName {
            get {
                return this.farmNameField;
            }
            set {
                this.farmNameField = value;
                this.RaisePropertyChanged("farmName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string FSAFarm {
            get {
                return this.fSAFarmField;
            }
            set {
                this.fSAFarmField = value;
                this.RaisePropertyChanged("FSAFarm");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string FSAField {
            get {
                return this.fSAFieldField;
            }
            set {
                this.fSAFieldField = value;
                this.RaisePropertyChanged("FSAField");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string FSATract {
            get {
                return this.fSATractField;
            }
            set {
                this.fSATractField = value;
                this.RaisePropertyChanged("FSATract");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string legalSection {
            get {
                return this.legalSectionField;
            }
            set {
                this.legalSectionField = value;
                this.RaisePropertyChanged("legalSection");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string legalTownship {
            get {
                return this.legalTownshipField;
            }
            set {
                this.legalTownshipField = value;
                this.RaisePropertyChanged("legalTownship");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string legalRange {
            get {
                return this.legalRangeField;
            }
            set {
                this.legalRangeField = value;
                this.RaisePropertyChanged("legalRange");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string FIPSCountyCode {
            get {
                return this.fIPSCountyCodeField;
            }
            set {
                this.fIPSCountyCodeField = value;
                this.RaisePropertyChanged("FIPSCountyCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string FIPSStateCode {
            get {
                return this.fIPSStateCodeField;
            }
            set {
                this.fIPSStateCodeField = value;
                this.RaisePropertyChanged("FIPSStateCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public decimal insuredSharePercent {
            get {
                return this.insuredSharePercentField;
            }
            set {
                this.insuredSharePercentField = value;
                this.RaisePropertyChanged("insuredSharePercent");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool insuredSharePercentSpecified {
            get {
                return this.insuredSharePercentFieldSpecified;
            }
            set {
                this.insuredSharePercentFieldSpecified = value;
                this.RaisePropertyChanged("insuredSharePercentSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int intendedHarvestYear {
            get {
                return this.intendedHarvestYearField;
            }
            set {
                this.intendedHarvestYearField = value;
                this.RaisePropertyChanged("intendedHarvestYear");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intendedHarvestYearSpecified {
            get {
                return this.intendedHarvestYearFieldSpecified;
            }
            set {
                this.intendedHarvestYearFieldSpecified = value;
                this.RaisePropertyChanged("intendedHarvestYearSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=13)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
        public PlantingOccurrence[] plantingData {
            get {
                return this.plantingDataField;
            }
            set {
                this.plantingDataField = value;
                this.RaisePropertyChanged("plantingData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string RMACropCode {
            get {
                return this.rMACropCodeField;
            }
            set {
                this.rMACropCodeField = value;
                this.RaisePropertyChanged("RMACropCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string RMAPracticeCode {
            get {
                return this.rMAPracticeCodeField;
            }
            set {
                this.rMAPracticeCodeField = value;
                this.RaisePropertyChanged("RMAPracticeCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string RMATypeCode {
            get {
                return this.rMATypeCodeField;
            }
            set {
                this.rMATypeCodeField = value;
                this.RaisePropertyChanged("RMATypeCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string WKTPolygon {
            get {
                return this.wKTPolygonField;
            }
            set {
                this.wKTPolygonField = value;
                this.RaisePropertyChanged("WKTPolygon");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public decimal plantedAcres {
            get {
                return this.plantedAcresField;
            }
            set {
                this.plantedAcresField = value;
                this.RaisePropertyChanged("plantedAcres");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool plantedAcresSpecified {
            get {
                return this.plantedAcresFieldSpecified;
            }
            set {
                this.plantedAcresFieldSpecified = value;
                this.RaisePropertyChanged("plantedAcresSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal PlantedAcres {
            get { return plantedAcres; }
            set {
                
                plantedAcres = value;
                plantedAcresSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string CommonName {
            get { return commonName; }
            set {
                
                commonName = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string FarmName {
            get { return farmName; }
            set {
                
                farmName = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int IntendedHarvestYear {
            get { return intendedHarvestYear; }
            set {
                
                intendedHarvestYear = value;
                intendedHarvestYearSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal InsuredSharePercent {
            get { return insuredSharePercent; }
            set {
                
                insuredSharePercent = value;
                insuredSharePercentSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string LegalSection {
            get { return legalSection; }
            set {
                
                legalSection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string LegalTownship {
            get { return legalTownship; }
            set {
                
                legalTownship = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string LegalRange {
            get { return legalRange; }
            set {
                
                legalRange = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IFwPlantingOccurrence[] PlantingOccurrences {
            get { return plantingData; }
            set { plantingData = FwData.CopyValueArray<PlantingOccurrence, IFwPlantingOccurrence>(value); }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IFwShareHolder[] ShareHolders {
            get { return additionalShareHolders; }
            set { additionalShareHolders = FwData.CopyValueArray<ShareHolder, IFwShareHolder>(value); }
        }

        public T CopyValues<T>() where T : IFwData, new() {
            return FwData.CopyValues<T, IFwPlantingPolygon>(this);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.greatag.com/GreatAg/2010/09")]
    public class ShareHolder : BaseDataContract, IFwShareHolder, IFwData {
        
        private string shareHolderNameField;
        
        private decimal sharePercentField;
        
        private bool sharePercentFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string shareHolderName {
            get {
                return this.shareHolderNameField;
            }
            set {
                this.shareHolderNameField = value;
                this.RaisePropertyChanged("shareHolderName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal sharePercent {
            get {
                return this.sharePercentField;
            }
            set {
                this.sharePercentField = value;
                this.RaisePropertyChanged("sharePercent");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sharePercentSpecified {
            get {
                return this.sharePercentFieldSpecified;
            }
            set {
                this.sharePercentFieldSpecified = value;
                this.RaisePropertyChanged("sharePercentSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string ShareHolderName {
            get { return shareHolderName; }
            set {
                
                shareHolderName = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal SharePercent {
            get { return sharePercent; }
            set {
                
                sharePercent = value;
                sharePercentSpecified = true;
            }
        }

        public T CopyValues<T>() where T : IFwData, new() {
            return FwData.CopyValues<T, IFwShareHolder>(this);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.greatag.com/GreatAg/2010/09")]
    public class PlantingOccurrence : BaseDataContract, IFwPlantingOccurrence, IFwData {
        
        private decimal plantedAcresField;
        
        private bool plantedAcresFieldSpecified;
        
        private System.DateTime plantingDateField;
        
        private bool plantingDateFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal plantedAcres {
            get {
                return this.plantedAcresField;
            }
            set {
                this.plantedAcresField = value;
                this.RaisePropertyChanged("plantedAcres");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool plantedAcresSpecified {
            get {
                return this.plantedAcresFieldSpecified;
            }
            set {
                this.plantedAcresFieldSpecified = value;
                this.RaisePropertyChanged("plantedAcresSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime plantingDate {
            get {
                return this.plantingDateField;
            }
            set {
                this.plantingDateField = value;
                this.RaisePropertyChanged("plantingDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool plantingDateSpecified {
            get {
                return this.plantingDateFieldSpecified;
            }
            set {
                this.plantingDateFieldSpecified = value;
                this.RaisePropertyChanged("plantingDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal PlantedAcres {
            get { return plantedAcres; }
            set {
                
                plantedAcres = value;
                plantedAcresSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.DateTime PlantingDate {
            get { return plantingDate; }
            set {
                
                plantingDate = value;
                plantingDateSpecified = true;
            }
        }

        public T CopyValues<T>() where T : IFwData, new() {
            return FwData.CopyValues<T, IFwPlantingOccurrence>(this);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.greatag.com/GreatAg/2010/09")]
    public class Crop : BaseDataContract, IFwCrop, IFwData {
        
        private string fIPSCountyCodeField;
        
        private string fIPSStateCodeField;
        
        private int intendedHarvestYearField;
        
        private bool intendedHarvestYearFieldSpecified;
        
        private string rMACropCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FIPSCountyCode {
            get {
                return this.fIPSCountyCodeField;
            }
            set {
                this.fIPSCountyCodeField = value;
                this.RaisePropertyChanged("FIPSCountyCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string FIPSStateCode {
            get {
                return this.fIPSStateCodeField;
            }
            set {
                this.fIPSStateCodeField = value;
                this.RaisePropertyChanged("FIPSStateCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int intendedHarvestYear {
            get {
                return this.intendedHarvestYearField;
            }
            set {
                this.intendedHarvestYearField = value;
                this.RaisePropertyChanged("intendedHarvestYear");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intendedHarvestYearSpecified {
            get {
                return this.intendedHarvestYearFieldSpecified;
            }
            set {
                this.intendedHarvestYearFieldSpecified = value;
                this.RaisePropertyChanged("intendedHarvestYearSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string RMACropCode {
            get {
                return this.rMACropCodeField;
            }
            set {
                this.rMACropCodeField = value;
                this.RaisePropertyChanged("RMACropCode");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int IntendedHarvestYear {
            get { return intendedHarvestYear; }
            set {
                
                intendedHarvestYear = value;
                intendedHarvestYearSpecified = true;
            }
        }

        public T CopyValues<T>() where T : IFwData, new() {
            return FwData.CopyValues<T, IFwCrop>(this);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.greatag.com/GreatAg/2010/09")]
    public class Credentials : BaseDataContract, IFwCredentials, IFwAccount, IFwData {
        
        private string usernameField;
        
        private string passwordField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
                this.RaisePropertyChanged("username");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
                this.RaisePropertyChanged("password");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Username {
            get { return username; }
            set {
                
                username = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Password {
            get { return password; }
            set {
                
                password = value;
            }
        }

        public T CopyValues<T>() where T : IFwData, new() {
            return FwData.CopyValues<T, IFwCredentials>(this);
        }
    }
}
