namespace Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService {
    using System.Runtime.Serialization;
    using global::System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Identity", Namespace="http://schemas.insurer.example/PrecisionAg/2010/09")]
    [System.SerializableAttribute()]
    public class Identity : BaseDataContract, IFwIdentity, IFwAccount, IFwData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AIPCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FMSCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IntendedHarvestYearField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PolicyNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TaxIdCodeField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AIPCode {
            get {
                return this.AIPCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.AIPCodeField, value) != true)) {
                    this.AIPCodeField = value;
                    this.RaisePropertyChanged("AIPCode");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FMSCode {
            get {
                return this.FMSCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.FMSCodeField, value) != true)) {
                    this.FMSCodeField = value;
                    this.RaisePropertyChanged("FMSCode");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IntendedHarvestYear {
            get {
                return this.IntendedHarvestYearField;
            }
            set {
                if ((this.IntendedHarvestYearField.Equals(value) != true)) {
                    this.IntendedHarvestYearField = value;
                    this.RaisePropertyChanged("IntendedHarvestYear");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PolicyNumber {
            get {
                return this.PolicyNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.PolicyNumberField, value) != true)) {
                    this.PolicyNumberField = value;
                    this.RaisePropertyChanged("PolicyNumber");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TaxIdCode {
            get {
                return this.TaxIdCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.TaxIdCodeField, value) != true)) {
                    this.TaxIdCodeField = value;
                    this.RaisePropertyChanged("TaxIdCode");
                }
            }
        }

        public T CopyValues<T>() where T : Brimeto.JaldaVik.CropInsurance.Service.IFwData, new() {
            return Brimeto.JaldaVik.CropInsurance.Service.FwData.CopyValues<T, Brimeto.JaldaVik.CropInsurance.Service.IFwIdentity>(this);
        }

    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Crop", Namespace="http://schemas.insurer.example/PrecisionAg/2010/09")]
    [System.SerializableAttribute()]
    public class Crop : BaseDataContract, IFwCrop, IFwData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FIPSCountyCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FIPSStateCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IntendedHarvestYearField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RMACropCodeField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FIPSCountyCode {
            get {
                return this.FIPSCountyCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.FIPSCountyCodeField, value) != true)) {
                    this.FIPSCountyCodeField = value;
                    this.RaisePropertyChanged("FIPSCountyCode");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FIPSStateCode {
            get {
                return this.FIPSStateCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.FIPSStateCodeField, value) != true)) {
                    this.FIPSStateCodeField = value;
                    this.RaisePropertyChanged("FIPSStateCode");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IntendedHarvestYear {
            get {
                return this.IntendedHarvestYearField;
            }
            set {
                if ((this.IntendedHarvestYearField.Equals(value) != true)) {
                    this.IntendedHarvestYearField = value;
                    this.RaisePropertyChanged("IntendedHarvestYear");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RMACropCode {
            get {
                return this.RMACropCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.RMACropCodeField, value) != true)) {
                    this.RMACropCodeField = value;
                    this.RaisePropertyChanged("RMACropCode");
                }
            }
        }

        public T CopyValues<T>() where T : Brimeto.JaldaVik.CropInsurance.Service.IFwData, new() {
            return Brimeto.JaldaVik.CropInsurance.Service.FwData.CopyValues<T, Brimeto.JaldaVik.CropInsurance.Service.IFwCrop>(this);
        }

    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlantingPolygon", Namespace="http://schemas.insurer.example/PrecisionAg/2010/09")]
    [System.SerializableAttribute()]
    public class PlantingPolygon : BaseDataContract, IFwPlantingPolygon, IFwData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService.ShareHolder[] AdditionalShareHoldersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommonNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FIPSCountyCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FIPSStateCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal InsuredSharePercentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IntendedHarvestYearField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService.PlantingOccurrence[] PlantingDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RMACropCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RMAPracticeCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RMATypeCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WKTPolygonField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal PlantedAcres { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string FarmName { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string FSAFarm { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string FSAField { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string FSATract { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string LegalSection { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string LegalTownship { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string LegalRange { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService.ShareHolder[] AdditionalShareHolders {
            get {
                return this.AdditionalShareHoldersField;
            }
            set {
                if ((object.ReferenceEquals(this.AdditionalShareHoldersField, value) != true)) {
                    this.AdditionalShareHoldersField = value;
                    this.RaisePropertyChanged("AdditionalShareHolders");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommonName {
            get {
                return this.CommonNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CommonNameField, value) != true)) {
                    this.CommonNameField = value;
                    this.RaisePropertyChanged("CommonName");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FIPSCountyCode {
            get {
                return this.FIPSCountyCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.FIPSCountyCodeField, value) != true)) {
                    this.FIPSCountyCodeField = value;
                    this.RaisePropertyChanged("FIPSCountyCode");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FIPSStateCode {
            get {
                return this.FIPSStateCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.FIPSStateCodeField, value) != true)) {
                    this.FIPSStateCodeField = value;
                    this.RaisePropertyChanged("FIPSStateCode");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal InsuredSharePercent {
            get {
                return this.InsuredSharePercentField;
            }
            set {
                if ((this.InsuredSharePercentField.Equals(value) != true)) {
                    this.InsuredSharePercentField = value;
                    this.RaisePropertyChanged("InsuredSharePercent");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IntendedHarvestYear {
            get {
                return this.IntendedHarvestYearField;
            }
            set {
                if ((this.IntendedHarvestYearField.Equals(value) != true)) {
                    this.IntendedHarvestYearField = value;
                    this.RaisePropertyChanged("IntendedHarvestYear");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService.PlantingOccurrence[] PlantingData {
            get {
                return this.PlantingDataField;
            }
            set {
                if ((object.ReferenceEquals(this.PlantingDataField, value) != true)) {
                    this.PlantingDataField = value;
                    this.RaisePropertyChanged("PlantingData");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RMACropCode {
            get {
                return this.RMACropCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.RMACropCodeField, value) != true)) {
                    this.RMACropCodeField = value;
                    this.RaisePropertyChanged("RMACropCode");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RMAPracticeCode {
            get {
                return this.RMAPracticeCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.RMAPracticeCodeField, value) != true)) {
                    this.RMAPracticeCodeField = value;
                    this.RaisePropertyChanged("RMAPracticeCode");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RMATypeCode {
            get {
                return this.RMATypeCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.RMATypeCodeField, value) != true)) {
                    this.RMATypeCodeField = value;
                    this.RaisePropertyChanged("RMATypeCode");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WKTPolygon {
            get {
                return this.WKTPolygonField;
            }
            set {
                if ((object.ReferenceEquals(this.WKTPolygonField, value) != true)) {
                    this.WKTPolygonField = value;
                    this.RaisePropertyChanged("WKTPolygon");
                }
            }
        }

        public T CopyValues<T>() where T : Brimeto.JaldaVik.CropInsurance.Service.IFwData, new() {
            return Brimeto.JaldaVik.CropInsurance.Service.FwData.CopyValues<T, Brimeto.JaldaVik.CropInsurance.Service.IFwPlantingPolygon>(this);
        }

        public Brimeto.JaldaVik.CropInsurance.Service.IFwPlantingOccurrence[] PlantingOccurrences {
            get {
                return this.PlantingData;
            }
            set {
                this.PlantingData = Brimeto.JaldaVik.CropInsurance.Service.FwData.CopyValueArray<Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService.PlantingOccurrence, Brimeto.JaldaVik.CropInsurance.Service.IFwPlantingOccurrence>(value);
            }
        }

        public Brimeto.JaldaVik.CropInsurance.Service.IFwShareHolder[] ShareHolders {
            get {
                return this.AdditionalShareHolders;
            }
            set {
                this.AdditionalShareHolders = Brimeto.JaldaVik.CropInsurance.Service.FwData.CopyValueArray<Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService.ShareHolder, Brimeto.JaldaVik.CropInsurance.Service.IFwShareHolder>(value);
            }
        }

    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlantingOccurrence", Namespace="http://schemas.insurer.example/PrecisionAg/2010/09")]
    [System.SerializableAttribute()]
    public class PlantingOccurrence : BaseDataContract, IFwPlantingOccurrence, IFwData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PlantedAcresField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime PlantingDateField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PlantedAcres {
            get {
                return this.PlantedAcresField;
            }
            set {
                if ((this.PlantedAcresField.Equals(value) != true)) {
                    this.PlantedAcresField = value;
                    this.RaisePropertyChanged("PlantedAcres");
                }
            }
        }
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PlantingDate {
            get {
                return this.PlantingDateField;
            }
            set {
                if ((this.PlantingDateField.Equals(value) != true)) {
                    this.PlantingDateField = value;
                    this.RaisePropertyChanged("PlantingDate");
                }
            }
        }

        public T CopyValues<T>() where T : Brimeto.JaldaVik.CropInsurance.Service.IFwData, new() {
            return Brimeto.JaldaVik.CropInsurance.Service.FwData.CopyValues<T, Brimeto.JaldaVik.CropInsurance.Service.IFwPlantingOccurrence>(this);
        }

    }
}
