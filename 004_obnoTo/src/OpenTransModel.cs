namespace obnoTo
{

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentrans.org/XMLSchema/2.1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.opentrans.org/XMLSchema/2.1", IsNullable=false)]
public class OPENTRANS {
    
    private object itemField;

    [System.Xml.Serialization.XmlElementAttribute("DISPATCHNOTIFICATION", typeof(DISPATCHNOTIFICATION))]
    [System.Xml.Serialization.XmlElementAttribute("INVOICE", typeof(INVOICE))]
    [System.Xml.Serialization.XmlElementAttribute("INVOICELIST", typeof(INVOICELIST))]
    [System.Xml.Serialization.XmlElementAttribute("ORDER", typeof(ORDER))]
    [System.Xml.Serialization.XmlElementAttribute("ORDERCHANGE", typeof(ORDERCHANGE))]
    [System.Xml.Serialization.XmlElementAttribute("ORDERRESPONSE", typeof(ORDERRESPONSE))]
    [System.Xml.Serialization.XmlElementAttribute("QUOTATION", typeof(QUOTATION))]
    [System.Xml.Serialization.XmlElementAttribute("RECEIPTACKNOWLEDGEMENT", typeof(RECEIPTACKNOWLEDGEMENT))]
    [System.Xml.Serialization.XmlElementAttribute("REMITTANCEADVICE", typeof(REMITTANCEADVICE))]
    [System.Xml.Serialization.XmlElementAttribute("RFQ", typeof(RFQ))]
    public object Item {
        get {
            return this.itemField;
        }
        set {
            this.itemField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentrans.org/XMLSchema/2.1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.opentrans.org/XMLSchema/2.1", IsNullable=false)]
public class DISPATCHNOTIFICATION {
    
    private DISPATCHNOTIFICATION_HEADER dISPATCHNOTIFICATION_HEADERField;
    
    private DISPATCHNOTIFICATION_ITEM[] dISPATCHNOTIFICATION_ITEM_LISTField;
    
    private DISPATCHNOTIFICATION_SUMMARY dISPATCHNOTIFICATION_SUMMARYField;
    
    private typeOPENTRANS_version versionField;
    
    public DISPATCHNOTIFICATION_HEADER DISPATCHNOTIFICATION_HEADER {
        get {
            return this.dISPATCHNOTIFICATION_HEADERField;
        }
        set {
            this.dISPATCHNOTIFICATION_HEADERField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("DISPATCHNOTIFICATION_ITEM", IsNullable=false)]
    public DISPATCHNOTIFICATION_ITEM[] DISPATCHNOTIFICATION_ITEM_LIST {
        get {
            return this.dISPATCHNOTIFICATION_ITEM_LISTField;
        }
        set {
            this.dISPATCHNOTIFICATION_ITEM_LISTField = value;
        }
    }
    
    public DISPATCHNOTIFICATION_SUMMARY DISPATCHNOTIFICATION_SUMMARY {
        get {
            return this.dISPATCHNOTIFICATION_SUMMARYField;
        }
        set {
            this.dISPATCHNOTIFICATION_SUMMARYField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public typeOPENTRANS_version version {
        get {
            return this.versionField;
        }
        set {
            this.versionField = value;
        }
    }
}


[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentrans.org/XMLSchema/2.1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.opentrans.org/XMLSchema/2.1", IsNullable=false)]
public class CONTROL_INFO {
    
    private string sTOP_AUTOMATIC_PROCESSINGField;
    
    private string gENERATOR_INFOField;
    
    private string gENERATION_DATEField;
    
    public string STOP_AUTOMATIC_PROCESSING {
        get {
            return this.sTOP_AUTOMATIC_PROCESSINGField;
        }
        set {
            this.sTOP_AUTOMATIC_PROCESSINGField = value;
        }
    }
    
    public string GENERATOR_INFO {
        get {
            return this.gENERATOR_INFOField;
        }
        set {
            this.gENERATOR_INFOField = value;
        }
    }
    
    public string GENERATION_DATE {
        get {
            return this.gENERATION_DATEField;
        }
        set {
            this.gENERATION_DATEField = value;
        }
    }
}

}
