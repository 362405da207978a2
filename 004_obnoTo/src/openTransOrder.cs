using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Xml.Serialization;


namespace obnoTo
{
    class opentransorder
    {

        public static bool version1 = false;
        public static bool version21 = false;

        /// <summary>
        /// Reads an openTRANS order from the configured converting folder and appends its header
        /// fields and party names to testxml.asc. The file is parsed twice: once as a DOM for the
        /// party names and once by XmlSerializer into ORDER for the header.
        /// </summary>
        public static void start(String data)
        {

            XmlDocument doc = new XmlDocument();
            // With the resolver set to null, no external DTDs or entities are fetched while
            // loading.
            doc.XmlResolver = null;
            doc.Load(valneriomain.IniReadValue("path", "converting") + "\\" + data);



            StreamReader streader = new StreamReader(valneriomain.IniReadValue("path", "converting") + "\\" + data);
            XmlSerializer serializer = new XmlSerializer(typeof(ORDER));
            ORDER result2 = (ORDER)serializer.Deserialize(streader);
            // Opened in append mode, so each order adds its lines to the same export file.
            StreamWriter str = new StreamWriter(Environment.CurrentDirectory + "\\testxml.asc", true, Encoding.Default);
           

              


                str.WriteLine("001Bestellung");

                // Record lines are a three-digit code followed by the value. Null fields are
                // written as the bare code.
                str.WriteLine("002" + result2.ORDER_HEADER.ORDER_INFO.ORDER_ID);
                str.WriteLine("003" + result2.ORDER_HEADER.ORDER_INFO.ORDER_DATE);
                str.WriteLine("004" + result2.ORDER_HEADER.ORDER_INFO.DELIVERY_DATE?.DELIVERY_START_DATE + ";" + result2.ORDER_HEADER.ORDER_INFO.DELIVERY_DATE?.DELIVERY_END_DATE);
                // A missing DELIVERY_DATE, PAYMENT or PAYMENT_TERMS gives the bare code too. Both
                // payment lines share code 053.
                str.WriteLine("053" + result2.ORDER_HEADER.ORDER_INFO.PAYMENT?.PAYMENT_TERMS?.PAYMENT_TERM?.ToString());
                str.WriteLine("053" + result2.ORDER_HEADER.ORDER_INFO.PAYMENT?.PAYMENT_TERMS?.TIME_FOR_PAYMENT?.ToString());

                
                streader.Close();
                version21 = true;
          

           

         

            // PARTY and ADDRESS stand in the openTRANS namespace, so the XPath matches them by
            // local name. The node key child["bmecat:NAME"] is matched by qualified name. An
            // ADDRESS without it gives null and throws.
            XmlNodeList parent = doc.SelectNodes("//*[local-name()='PARTY']/*[local-name()='ADDRESS']");
            foreach (XmlNode child in parent)
            {
                str.WriteLine(child["bmecat:NAME"].InnerText);
            }

           
           



            str.Close();

        }

        public class OrderedItem
        {
            [XmlElement(Namespace = "http://www.opentrans.org/XMLSchema/2.1")]
            public string ItemName;
        }

    }
}
