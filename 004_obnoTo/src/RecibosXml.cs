namespace obnoTo {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentrans.org/XMLSchema/2.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.opentrans.org/XMLSchema/2.1", IsNullable=false)]
    public class RECEIPTACKNOWLEDGEMENT_INFO {
        private string rECEIPTACKNOWLEDGEMENT_IDField;
        private string rECEIPTACKNOWLEDGEMENT_DATEField;
        private string rECEIPT_DATEField;
        private LANGUAGE[] lANGUAGEField;
        private MIME_ROOT mIME_ROOTField;
        private obnoTo.PARTY[] pARTIESField;
        private obnoTo.typePARTY_ID sUPPLIER_IDREFField;
        private obnoTo.typePARTY_ID bUYER_IDREFField;
        private SHIPMENT_PARTIES_REFERENCE sHIPMENT_PARTIES_REFERENCEField;
        private DOCEXCHANGE_PARTIES_REFERENCE dOCEXCHANGE_PARTIES_REFERENCEField;
        private MIME[] mIME_INFOField;
        private REMARKS[] rEMARKSField;
        private udxHEADER1 hEADER_UDXField;
        
        /// <remarks/>
        public string RECEIPTACKNOWLEDGEMENT_ID {
            get {
                return this.rECEIPTACKNOWLEDGEMENT_IDField;
            }
            set {
                this.rECEIPTACKNOWLEDGEMENT_IDField = value;
            }
        }
        
        /// <remarks/>
        public string RECEIPTACKNOWLEDGEMENT_DATE {
            get {
                return this.rECEIPTACKNOWLEDGEMENT_DATEField;
            }
            set {
                this.rECEIPTACKNOWLEDGEMENT_DATEField = value;
            }
        }
        
        /// <remarks/>
        public string RECEIPT_DATE {
            get {
                return this.rECEIPT_DATEField;
            }
            set {
                this.rECEIPT_DATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LANGUAGE", Namespace="http://www.bmecat.org/bmecat/2005")]
        public LANGUAGE[] LANGUAGE {
            get {
                return this.lANGUAGEField;
            }
            set {
                this.lANGUAGEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.bmecat.org/bmecat/2005")]
        public MIME_ROOT MIME_ROOT {
            get {
                return this.mIME_ROOTField;
            }
            set {
                this.mIME_ROOTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("PARTY", IsNullable=false)]
        public obnoTo.PARTY[] PARTIES {
            get {
                return this.pARTIESField;
            }
            set {
                this.pARTIESField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.bmecat.org/bmecat/2005")]
        public obnoTo.typePARTY_ID SUPPLIER_IDREF {
            get {
                return this.sUPPLIER_IDREFField;
            }
            set {
                this.sUPPLIER_IDREFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.bmecat.org/bmecat/2005")]
        public obnoTo.typePARTY_ID BUYER_IDREF {
            get {
                return this.bUYER_IDREFField;
            }
            set {
                this.bUYER_IDREFField = value;
            }
        }
        
        /// <remarks/>
        public SHIPMENT_PARTIES_REFERENCE SHIPMENT_PARTIES_REFERENCE {
            get {
                return this.sHIPMENT_PARTIES_REFERENCEField;
            }
            set {
                this.sHIPMENT_PARTIES_REFERENCEField = value;
            }
        }
        
        /// <remarks/>
        public DOCEXCHANGE_PARTIES_REFERENCE DOCEXCHANGE_PARTIES_REFERENCE {
            get {
                return this.dOCEXCHANGE_PARTIES_REFERENCEField;
            }
            set {
                this.dOCEXCHANGE_PARTIES_REFERENCEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("MIME", IsNullable=false)]
        public MIME[] MIME_INFO {
            get {
                return this.mIME_INFOField;
            }
            set {
                this.mIME_INFOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("REMARKS")]
        public REMARKS[] REMARKS {
            get {
                return this.rEMARKSField;
            }
            set {
                this.rEMARKSField = value;
            }
        }
        
        /// <remarks/>
        public udxHEADER1 HEADER_UDX {
            get {
                return this.hEADER_UDXField;
            }
            set {
                this.hEADER_UDXField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentrans.org/XMLSchema/2.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.opentrans.org/XMLSchema/2.1", IsNullable=false)]
    public class RECEIPTACKNOWLEDGEMENT_ITEM {
        private string lINE_ITEM_IDField;
        private PRODUCT_ID pRODUCT_IDField;
        private decimal qUANTITYField;
        private obnoTo.dtPUNIT oRDER_UNITField;
        private string dELIVERY_COMPLETEDField;
        private string rECEIPT_DATEField;
        private ORDER_REFERENCE oRDER_REFERENCEField;
        private SUPPLIER_ORDER_REFERENCE sUPPLIER_ORDER_REFERENCEField;
        private CUSTOMER_ORDER_REFERENCE cUSTOMER_ORDER_REFERENCEField;
        private DELIVERY_REFERENCE dELIVERY_REFERENCEField;
        private obnoTo.typePARTY_ID sUPPLIER_IDREFField;
        private obnoTo.typePARTY_ID dELIVERY_IDREFField;
        private obnoTo.typePARTY_ID fINAL_DELIVERY_IDREFField;
        private MIME[] mIME_INFOField;
        private REMARKS[] rEMARKSField;
        private udxITEM iTEM_UDXField;
        
        /// <remarks/>
        public string LINE_ITEM_ID {
            get {
                return this.lINE_ITEM_IDField;
            }
            set {
                this.lINE_ITEM_IDField = value;
            }
        }
        
        /// <remarks/>
        public PRODUCT_ID PRODUCT_ID {
            get {
                return this.pRODUCT_IDField;
            }
            set {
                this.pRODUCT_IDField = value;
            }
        }
        
        /// <remarks/>
        public decimal QUANTITY {
            get {
                return this.qUANTITYField;
            }
            set {
                this.qUANTITYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.bmecat.org/bmecat/2005")]
        public obnoTo.dtPUNIT ORDER_UNIT {
            get {
                return this.oRDER_UNITField;
            }
            set {
                this.oRDER_UNITField = value;
            }
        }
        
        /// <remarks/>
        public string DELIVERY_COMPLETED {
            get {
                return this.dELIVERY_COMPLETEDField;
            }
            set {
                this.dELIVERY_COMPLETEDField = value;
            }
        }
        
        /// <remarks/>
        public string RECEIPT_DATE {
            get {
                return this.rECEIPT_DATEField;
            }
            set {
                this.rECEIPT_DATEField = value;
            }
        }
        
        /// <remarks/>
        public ORDER_REFERENCE ORDER_REFERENCE {
            get {
                return this.oRDER_REFERENCEField;
            }
            set {
                this.oRDER_REFERENCEField = value;
            }
        }
        
        /// <remarks/>
        public SUPPLIER_ORDER_REFERENCE SUPPLIER_ORDER_REFERENCE {
            get {
                return this.sUPPLIER_ORDER_REFERENCEField;
            }
            set {
                this.sUPPLIER_ORDER_REFERENCEField = value;
            }
        }
        
        /// <remarks/>
        public CUSTOMER_ORDER_REFERENCE CUSTOMER_ORDER_REFERENCE {
            get {
                return this.cUSTOMER_ORDER_REFERENCEField;
            }
            set {
                this.cUSTOMER_ORDER_REFERENCEField = value;
            }
        }
        
        /// <remarks/>
        public DELIVERY_REFERENCE DELIVERY_REFERENCE {
            get {
                return this.dELIVERY_REFERENCEField;
            }
            set {
                this.dELIVERY_REFERENCEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.bmecat.org/bmecat/2005")]
        public obnoTo.typePARTY_ID SUPPLIER_IDREF {
            get {
                return this.sUPPLIER_IDREFField;
            }
            set {
                this.sUPPLIER_IDREFField = value;
            }
        }
        
        /// <remarks/>
        public obnoTo.typePARTY_ID DELIVERY_IDREF {
            get {
                return this.dELIVERY_IDREFField;
            }
            set {
                this.dELIVERY_IDREFField = value;
            }
        }
        
        /// <remarks/>
        public obnoTo.typePARTY_ID FINAL_DELIVERY_IDREF {
            get {
                return this.fINAL_DELIVERY_IDREFField;
            }
            set {
                this.fINAL_DELIVERY_IDREFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("MIME", IsNullable=false)]
        public MIME[] MIME_INFO {
            get {
                return this.mIME_INFOField;
            }
            set {
                this.mIME_INFOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("REMARKS")]
        public REMARKS[] REMARKS {
            get {
                return this.rEMARKSField;
            }
            set {
                this.rEMARKSField = value;
            }
        }
        
        /// <remarks/>
        public udxITEM ITEM_UDX {
            get {
                return this.iTEM_UDXField;
            }
            set {
                this.iTEM_UDXField = value;
            }
        }
    }
}
