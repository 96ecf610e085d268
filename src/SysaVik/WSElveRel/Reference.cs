namespace SysaVik.WSElveRel {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Adjunto", Namespace="http://schemas.datacontract.org/2004/07/ZALTADEXEntities.ViewModel.WS")]
    public class Adjunto : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] adjunto_contenidoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string adjunto_nombreField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] adjunto_contenido {
            get {
                return this.adjunto_contenidoField;
            }
            set {
                if ((object.ReferenceEquals(this.adjunto_contenidoField, value) != true)) {
                    this.adjunto_contenidoField = value;
                    this.RaisePropertyChanged("adjunto_contenido");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string adjunto_nombre {
            get {
                return this.adjunto_nombreField;
            }
            set {
                if ((object.ReferenceEquals(this.adjunto_nombreField, value) != true)) {
                    this.adjunto_nombreField = value;
                    this.RaisePropertyChanged("adjunto_nombre");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PersonaAFIP", Namespace="http://schemas.datacontract.org/2004/07/ZALTADEXEntities.ViewModel.WS")]
    public class PersonaAFIP : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string apellidoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<System.Nullable<long>> claveInactivaAsociadaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SysaVik.WSElveRel.TipoContribuyenteEnum condicionIVAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int condicionIVACodigoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descripcionActividadPrincipalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<domicilio> domicilioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string estadoClaveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> idActividadPrincipalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> idPersonaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nombreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string numeroDocumentoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string observacionesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string razonSocialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tipoClaveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tipoDocumentoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tipoPersonaField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string apellido {
            get {
                return this.apellidoField;
            }
            set {
                if ((object.ReferenceEquals(this.apellidoField, value) != true)) {
                    this.apellidoField = value;
                    this.RaisePropertyChanged("apellido");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<System.Nullable<long>> claveInactivaAsociada {
            get {
                return this.claveInactivaAsociadaField;
            }
            set {
                if ((object.ReferenceEquals(this.claveInactivaAsociadaField, value) != true)) {
                    this.claveInactivaAsociadaField = value;
                    this.RaisePropertyChanged("claveInactivaAsociada");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SysaVik.WSElveRel.TipoContribuyenteEnum condicionIVA {
            get {
                return this.condicionIVAField;
            }
            set {
                if ((this.condicionIVAField.Equals(value) != true)) {
                    this.condicionIVAField = value;
                    this.RaisePropertyChanged("condicionIVA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int condicionIVACodigo {
            get {
                return this.condicionIVACodigoField;
            }
            set {
                if ((this.condicionIVACodigoField.Equals(value) != true)) {
                    this.condicionIVACodigoField = value;
                    this.RaisePropertyChanged("condicionIVACodigo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string descripcionActividadPrincipal {
            get {
                return this.descripcionActividadPrincipalField;
            }
            set {
                if ((object.ReferenceEquals(this.descripcionActividadPrincipalField, value) != true)) {
                    this.descripcionActividadPrincipalField = value;
                    this.RaisePropertyChanged("descripcionActividadPrincipal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<domicilio> domicilio {
            get {
                return this.domicilioField;
            }
            set {
                if ((object.ReferenceEquals(this.domicilioField, value) != true)) {
                    this.domicilioField = value;
                    this.RaisePropertyChanged("domicilio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string estadoClave {
            get {
                return this.estadoClaveField;
            }
            set {
                if ((object.ReferenceEquals(this.estadoClaveField, value) != true)) {
                    this.estadoClaveField = value;
                    this.RaisePropertyChanged("estadoClave");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> idActividadPrincipal {
            get {
                return this.idActividadPrincipalField;
            }
            set {
                if ((this.idActividadPrincipalField.Equals(value) != true)) {
                    this.idActividadPrincipalField = value;
                    this.RaisePropertyChanged("idActividadPrincipal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> idPersona {
            get {
                return this.idPersonaField;
            }
            set {
                if ((this.idPersonaField.Equals(value) != true)) {
                    this.idPersonaField = value;
                    this.RaisePropertyChanged("idPersona");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string nombre {
            get {
                return this.nombreField;
            }
            set {
                if ((object.ReferenceEquals(this.nombreField, value) != true)) {
                    this.nombreField = value;
                    this.RaisePropertyChanged("nombre");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string numeroDocumento {
            get {
                return this.numeroDocumentoField;
            }
            set {
                if ((object.ReferenceEquals(this.numeroDocumentoField, value) != true)) {
                    this.numeroDocumentoField = value;
                    this.RaisePropertyChanged("numeroDocumento");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string observaciones {
            get {
                return this.observacionesField;
            }
            set {
                if ((object.ReferenceEquals(this.observacionesField, value) != true)) {
                    this.observacionesField = value;
                    this.RaisePropertyChanged("observaciones");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string razonSocial {
            get {
                return this.razonSocialField;
            }
            set {
                if ((object.ReferenceEquals(this.razonSocialField, value) != true)) {
                    this.razonSocialField = value;
                    this.RaisePropertyChanged("razonSocial");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tipoClave {
            get {
                return this.tipoClaveField;
            }
            set {
                if ((object.ReferenceEquals(this.tipoClaveField, value) != true)) {
                    this.tipoClaveField = value;
                    this.RaisePropertyChanged("tipoClave");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tipoDocumento {
            get {
                return this.tipoDocumentoField;
            }
            set {
                if ((object.ReferenceEquals(this.tipoDocumentoField, value) != true)) {
                    this.tipoDocumentoField = value;
                    this.RaisePropertyChanged("tipoDocumento");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tipoPersona {
            get {
                return this.tipoPersonaField;
            }
            set {
                if ((object.ReferenceEquals(this.tipoPersonaField, value) != true)) {
                    this.tipoPersonaField = value;
                    this.RaisePropertyChanged("tipoPersona");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="domicilio", Namespace="http://schemas.datacontract.org/2004/07/ZALTADEXEntities.ViewModel.WS")]
    public class domicilio : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string codPostalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string datoAdicionalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string descripcionProvinciaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string direccionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int idProvinciaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool idProvinciaFieldSpecField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string localidadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tipoDatoAdicionalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tipoDomicilioField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string codPostal {
            get {
                return this.codPostalField;
            }
            set {
                if ((object.ReferenceEquals(this.codPostalField, value) != true)) {
                    this.codPostalField = value;
                    this.RaisePropertyChanged("codPostal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string datoAdicional {
            get {
                return this.datoAdicionalField;
            }
            set {
                if ((object.ReferenceEquals(this.datoAdicionalField, value) != true)) {
                    this.datoAdicionalField = value;
                    this.RaisePropertyChanged("datoAdicional");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string descripcionProvincia {
            get {
                return this.descripcionProvinciaField;
            }
            set {
                if ((object.ReferenceEquals(this.descripcionProvinciaField, value) != true)) {
                    this.descripcionProvinciaField = value;
                    this.RaisePropertyChanged("descripcionProvincia");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string direccion {
            get {
                return this.direccionField;
            }
            set {
                if ((object.ReferenceEquals(this.direccionField, value) != true)) {
                    this.direccionField = value;
                    this.RaisePropertyChanged("direccion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int idProvincia {
            get {
                return this.idProvinciaField;
            }
            set {
                if ((this.idProvinciaField.Equals(value) != true)) {
                    this.idProvinciaField = value;
                    this.RaisePropertyChanged("idProvincia");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool idProvinciaFieldSpec {
            get {
                return this.idProvinciaFieldSpecField;
            }
            set {
                if ((this.idProvinciaFieldSpecField.Equals(value) != true)) {
                    this.idProvinciaFieldSpecField = value;
                    this.RaisePropertyChanged("idProvinciaFieldSpec");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string localidad {
            get {
                return this.localidadField;
            }
            set {
                if ((object.ReferenceEquals(this.localidadField, value) != true)) {
                    this.localidadField = value;
                    this.RaisePropertyChanged("localidad");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tipoDatoAdicional {
            get {
                return this.tipoDatoAdicionalField;
            }
            set {
                if ((object.ReferenceEquals(this.tipoDatoAdicionalField, value) != true)) {
                    this.tipoDatoAdicionalField = value;
                    this.RaisePropertyChanged("tipoDatoAdicional");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tipoDomicilio {
            get {
                return this.tipoDomicilioField;
            }
            set {
                if ((object.ReferenceEquals(this.tipoDomicilioField, value) != true)) {
                    this.tipoDomicilioField = value;
                    this.RaisePropertyChanged("tipoDomicilio");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}


namespace SysaVik.WSElveRel {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FacturaClient : global::System.ServiceModel.ClientBase<IFactura>, IFactura {
        
        public FacturaClient() {
        }
        
        public FacturaClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FacturaClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FacturaClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FacturaClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public System.Collections.Generic.List<SysaVik.WSElveRel.Adjunto> FacturarComprobante(string id_usuario, string password, string datos_puesto, SysaVik.WSElveRel.Adjunto info_comprobante) {
            return base.Channel.FacturarComprobante(id_usuario, password, datos_puesto, info_comprobante);
        }
        
        public SysaVik.WSElveRel.PersonaAFIP DatosPersona(string id_usuario, string password, long cuit) {
            return base.Channel.DatosPersona(id_usuario, password, cuit);
        }
        
        public bool ServerAFIPOnline() {
            return base.Channel.ServerAFIPOnline();
        }
    }
}
