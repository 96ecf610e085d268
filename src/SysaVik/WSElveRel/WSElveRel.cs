namespace SysaVik.WSElveRel {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WSElveRel.IFactura")]
    public interface IFactura {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactura/FacturarComprobante", ReplyAction="http://tempuri.org/IFactura/FacturarComprobanteResponse")]
        System.Collections.Generic.List<Adjunto> FacturarComprobante(string id_usuario, string password, string datos_puesto, Adjunto info_comprobante);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactura/DatosPersona", ReplyAction="http://tempuri.org/IFactura/DatosPersonaResponse")]
        PersonaAFIP DatosPersona(string id_usuario, string password, long cuit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactura/ServerAFIPOnline", ReplyAction="http://tempuri.org/IFactura/ServerAFIPOnlineResponse")]
        bool ServerAFIPOnline();
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TipoContribuyenteEnum", Namespace="http://schemas.datacontract.org/2004/07/ZALTADEXEntities.ViewModel.WS")]
    public enum TipoContribuyenteEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResponsableInscripto = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Monotributo = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MonotributoSocial = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MonotributoIndependiente = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Exento = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConsumidorFinal = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SujetoNoCategorizado = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProveedorExterior = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClienteExterior = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IvaLiberado = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IvaNoAlcanzado = 15,
    }
}
