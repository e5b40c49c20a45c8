namespace Brimeto.JaldaVik.CropInsurance.Service.GreatAgService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
    public class ValidationFault : object, System.ComponentModel.INotifyPropertyChanged, IFwValidationFault, IFwData {
        
        private ValidationDetail[] detailsField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Practices.EnterpriseLibrar" +
            "y.Validation.Integration.WCF", IsNullable=false)]
        public ValidationDetail[] details {
            get {
                return this.detailsField;
            }
            set {
                this.detailsField = value;
                this.RaisePropertyChanged("details");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler value2;
                propertyChanged = this.propertyChanged;
                do {
                    value2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(value2, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, value3, value2);
                }
                while ((propertyChanged != value2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler value2;
                propertyChanged = this.propertyChanged;
                do {
                    value2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(value2, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, value3, value2);
                }
                while ((propertyChanged != value2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        [System.Xml.Serialization.XmlIgnore]
	    public IFwValidationDetail[] Details  {
		    get { return details; }
		    set { details = FwData.CopyValueArray<ValidationDetail,IFwValidationDetail>( value ); }
	    }

	    public T CopyValues<T>() where T : IFwData, new() {
		    return FwData.CopyValues<T,IFwValidationFault>( this );
	    }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Practices.EnterpriseLibrary.Validation." +
        "Integration.WCF")]
    public class ValidationDetail : object, System.ComponentModel.INotifyPropertyChanged, IFwValidationDetail, IFwData {
        
        private string keyField;

        private string messageField;

        private string tagField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
                this.RaisePropertyChanged("key");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
                this.RaisePropertyChanged("message");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
                this.RaisePropertyChanged("tag");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler value2;
                propertyChanged = this.propertyChanged;
                do {
                    value2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(value2, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, value3, value2);
                }
                while ((propertyChanged != value2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler value2;
                propertyChanged = this.propertyChanged;
                do {
                    value2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(value2, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, value3, value2);
                }
                while ((propertyChanged != value2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        [System.Xml.Serialization.XmlIgnore]
	    public string Key {
		    get { return key; }
		    set { key = value; }
	    }

        [System.Xml.Serialization.XmlIgnore]
	    public string Message  {
		    get { return message; }
		    set { message = value; }
	    }

        [System.Xml.Serialization.XmlIgnore]
	    public string Tag {
		    get { return tag; }
		    set { tag = value; }
	    }

	    public T CopyValues<T>() where T : IFwData, new() {
		    return FwData.CopyValues<T,IFwValidationDetail>( this );
	    }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Credentials))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ShareHolder))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Crop))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(PlantingOccurrence))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(PlantingPolygon))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/GreatAg.Services.GreatAg.Contracts.Data")]
    public class BaseDataContract : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler value2;
                propertyChanged = this.propertyChanged;
                do {
                    value2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(value2, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, value3, value2);
                }
                while ((propertyChanged != value2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler value2;
                propertyChanged = this.propertyChanged;
                do {
                    value2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(value2, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, value3, value2);
                }
                while ((propertyChanged != value2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.greatag.com/GreatAg/2010/09")]
    public class SystemFault : object, System.ComponentModel.INotifyPropertyChanged, IFwSystemFault, IFwData {
        
        private string idField;

        private string message1Field;

        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("id");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string message1 {
            get {
                return this.message1Field;
            }
            set {
                this.message1Field = value;
                this.RaisePropertyChanged("message1");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler value2;
                propertyChanged = this.propertyChanged;
                do {
                    value2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(value2, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, value3, value2);
                }
                while ((propertyChanged != value2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler value2;
                propertyChanged = this.propertyChanged;
                do {
                    value2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(value2, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, value3, value2);
                }
                while ((propertyChanged != value2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        [System.Xml.Serialization.XmlIgnore]
	    public string Id {
		    get { return id; }
		    set { id = value; }
	    }

        [System.Xml.Serialization.XmlIgnore]
	    public string Message {
		    get { return message1; }
		    set { message1 = value; }
	    }

	    public T CopyValues<T>() where T : IFwData, new() {
		    return FwData.CopyValues<T,IFwSystemFault>( this );
	    }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.greatag.com/GreatAg/2010/09")]
    public class GetInsuredCropsRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Credentials credentialsField;

        private int requestedHarvestYearField;
        
        private bool requestedHarvestYearFieldSpecified;

        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Credentials credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
                this.RaisePropertyChanged("credentials");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int requestedHarvestYear {
            get {
                return this.requestedHarvestYearField;
            }
            set {
                this.requestedHarvestYearField = value;
                this.RaisePropertyChanged("requestedHarvestYear");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool requestedHarvestYearSpecified {
            get {
                return this.requestedHarvestYearFieldSpecified;
            }
            set {
                this.requestedHarvestYearFieldSpecified = value;
                this.RaisePropertyChanged("requestedHarvestYearSpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler value2;
                propertyChanged = this.propertyChanged;
                do {
                    value2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(value2, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, value3, value2);
                }
                while ((propertyChanged != value2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler value2;
                propertyChanged = this.propertyChanged;
                do {
                    value2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(value2, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, value3, value2);
                }
                while ((propertyChanged != value2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        [System.Xml.Serialization.XmlIgnore]
	    public Credentials Credentials {
		    get { return credentials; }
		    set { credentials = value; }
	    }

        [System.Xml.Serialization.XmlIgnore]
	    public int HarvestYear {
		    get { return requestedHarvestYear; }
		    set { requestedHarvestYear = value; requestedHarvestYearSpecified = true; }
	    }
    }
}
