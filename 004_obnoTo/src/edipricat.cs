/*
 * Turns one prefix-coded input line into EDIFACT PRICAT segment text. convert reads the first
 * three characters, takes one branch, and returns the segments it built, several joined with CR
 * LF, or an empty string. Helpers, lookup tables and all state that lasts from one line to the
 * next live on valneriomain. countline and pos drive LIN numbering, meinh supplies default units,
 * and seg92_sp, season and the sw flags carry data from one line to a later one, so a line's
 * result depends on the order in which lines are passed in. Some branches also draw text through
 * valneriomain.tf, and entries in valneriomain.prfdaten switch single prefixes off or to other
 * forms.
 */
using System;
using System.Windows.Forms;
using System.Web;
using System.Net.Mail;
using System.IO.Ports;
using System.Management;
using System.Security;
using System.Security.Cryptography;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http;


using System.Linq;

using Microsoft.VisualBasic;

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;

using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;


using System.Data.SQLite;

namespace obnoTo
{
    /// <summary>
    /// Holds no state of its own; every value that must outlive a single call is kept on
    /// valneriomain.
    /// </summary>
    internal class edipricat {
        /// <summary>
        /// Takes a single input line and returns its segment text. After the separate 002 test, at
        /// most one branch of the else-if chain fills pricat. In the notes below, "field n" means
        /// what valneriomain.deg returns for the given text and index n.
        /// </summary>
        public static string convert(string line)
{
 string pricat="";

 // Fonts handed to DrawString on valneriomain.tf: normtext for the 011 price list line and restext
 // for the 043 supplier block.
 XFont normtext   = new XFont("Arial",10, XFontStyleEx.Regular);
 XFont restext    = new XFont("Arial",6, XFontStyleEx.Regular);
 XFont restfett   = new XFont("Arial",6, XFontStyleEx.Bold);

 pricat = "";
 if (line.StartsWith("<h")) 
   {
    // Lines opening with '<h' are first run through convert2asc, so the prefix tests below see its
    // output, not the raw text.
    line = valneriomain.convert2asc(line);
   }

 // convertline runs on every line before any prefix is checked, so all prefix and offset logic
 // below applies to the converted text.
 line = valneriomain.convertline(line);

 if (line.StartsWith("002")) 
   {
     // The 002 line becomes the header segment built from the trimmed rest of the line. sw53 is
     // cleared here and set again by a 053 line.
     pricat ="BGM+9+"+line.Substring(3).Trim()+"+9'";
     valneriomain.sw53 = false;
   }

 if (line.StartsWith("003")) 
   {
    // Most branches use this pattern. When prfdaten exists and holds the code made from '06', the
    // three-digit prefix and '00' (here '0600300'), the branch does nothing and the line returns
    // empty. A null prfdaten switches no prefix off.
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0600300") >= 0)
    {
	}
    else
    {
     // dat2jmt reformats the date text after the prefix, and the result sits between qualifier 137
     // and format code 102.
     pricat = "DTM+137:"+valneriomain.dat2jmt(line.Substring(3))+":102'";
    }
   }

 else if (line.StartsWith("005")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0600500") >= 0)
    {
	}
    else
    {
     pricat = "DTM+194:"+valneriomain.dat2jmt(line.Substring(3))+":102'";
    }
   }

 else if (line.StartsWith("006")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0600600") >= 0)
    {
	}
    else
    {
      pricat += "DTM+206:"+valneriomain.dat2jmt(line.Substring(3))+":102'";
    }
   }

 else if (line.StartsWith("009")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0600900") >= 0)
    {
	}
    else
    {
     pricat = "ALI+"+line.Substring(3)+"'";
    }
   }

 else if (line.StartsWith("010")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0601000") >= 0)
    {
	}
    else
    {
     // A first field of '99999' selects a free form that copies fields 1 to 7 into FTX elements.
     // Fields 4 and 5 open a colon part only if either is set, and an empty field 7 adds no
     // element. Example: fields A, B, C, empty, x, D, empty give FTX+A+B+C::x+D'.
     if (valneriomain.deg(line.Substring(3),0).Equals("99999"))
     {
      // Any exception while building the free form drops the whole segment, so the line returns an
      // empty string.
      try
      {	
       string ftx010999;
       ftx010999 = "FTX+";

       ftx010999 += valneriomain.deg(line.Substring(3),1)+"+";
       ftx010999 += valneriomain.deg(line.Substring(3),2)+"+";
       ftx010999 += valneriomain.deg(line.Substring(3),3);
       if (! valneriomain.deg(line.Substring(3),4).Equals("")
           || ! valneriomain.deg(line.Substring(3),5).Equals(""))
       {
        ftx010999 += ":"+valneriomain.deg(line.Substring(3),4);
        if (! valneriomain.deg(line.Substring(3),5).Equals(""))
        {
         ftx010999 += ":"+valneriomain.deg(line.Substring(3),5);
        }
       }
       ftx010999 += "+"+valneriomain.deg(line.Substring(3),6);
       if (! valneriomain.deg(line.Substring(3),7).Equals("")
          ) 
       {
        ftx010999 += "+"+valneriomain.deg(line.Substring(3),7);
       }
       ftx010999 += "'";	
       pricat = ftx010999;				
      }				
      catch (Exception)
      {
      } 							
     }
     else if (line.Contains("SUR"))
     {
      // The SUR text comes from fixed columns: 70 characters from offset 6, then everything after
      // column 76 as a second component. A shorter text goes into the first component only.
      if (line.Length > 76) pricat = "FTX+SUR+++"+line.Substring(6,70)+":"+line.Substring(76)+"'";
      else pricat = "FTX+SUR+++"+line.Substring(6)+"'";
     }	
     else if (line.Contains("ZZZ"))
     {
      // The SUR, ZZZ and AAK tests search the whole line, not a fixed offset, and the first match
      // wins. Text with none of them falls back to the same ZZZ form with language DE.
      pricat = "FTX+ZZZ+1++"+line.Substring(3)+"+DE'";
     }
     else if (line.Contains("AAK"))
     {
      pricat = "FTX+AAK+1+"+line.Substring(3)+"'";
     } 
     else
     {
      pricat = "FTX+ZZZ+1++"+line.Substring(3)+"+DE'";
     }	
    }
   }

 else if (line.StartsWith("011")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0601100") >= 0)
    {
	}
    else
    {
     pricat = "RFF+PL:"+line.Substring(3)+"'";
     // Besides the RFF, the price list number is drawn at the current valneriomain.rect and height
     // grows by 10. The rect is not moved here, so the position is whatever an earlier branch,
     // such as 043, left in it.
     valneriomain.tf.DrawString("Preislistennummer "+line.Substring(3),
        normtext, XBrushes.Black, 
        valneriomain.rect , XStringFormats.TopLeft);
     valneriomain.height += 10;
    }
   }

 else if (line.StartsWith("012")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0601200") >= 0)
    {
	}
    else
    {
     pricat = "DTM+171:"+valneriomain.dat2jmt(line.Substring(3))+":102'";
    }
   }

 else if (line.StartsWith("017")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0601700") >= 0)
    {
	}
    else
    {
     pricat = "RFF+CT:"+line.Substring(3)+"'";
    }
   }

 else if (line.StartsWith("018")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0601800") >= 0)
    {
	}
    else
    {
     pricat = "DTM+171:"+valneriomain.dat2jmt(line.Substring(3))+":102'";
    }
   }

 else if (line.StartsWith("021")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0602100") >= 0)
    {
	}
    else
    {
     pricat = "RFF+CR:"+line.Substring(3)+"'";
    }
   }

 else if (line.StartsWith("022")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0602200") >= 0)
    {
	}
    else
    {
     pricat = "DTM+171:"+valneriomain.dat2jmt(line.Substring(3))+":102'";
    }
   }

 else if (line.StartsWith("028")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0602800") >= 0)
    {
	}
    else
    {
     string ssy="";
     if (line.Contains(";"))
     {
      // A ';' selects the structured address. adrreturn receives the whole line, prefix included,
      // and its result completes the NAD text as is, with nothing appended. ssy collects fields 1
      // to 6.
      pricat = "NAD+BY+"+valneriomain.adrreturn(line);
      ssy = valneriomain.deg(line.Substring (3),1)+"\n";
      ssy += valneriomain.deg(line.Substring (3),2)+"\n";
      ssy += valneriomain.deg(line.Substring (3),3)+"\n";
      ssy += valneriomain.deg(line.Substring (3),4)+" "
        + valneriomain.deg(line.Substring (3),5)+" "
        + valneriomain.deg(line.Substring (3),6);
     }
     else
     {
      // Without ';' the text after the prefix is the party code, and laegentest's result for that
      // text is appended before the terminator.
      pricat = "NAD+BY+"+line.Substring(3)+editec.laegentest(line.Substring(3))+"'";
      ssy = line.Substring(3);
     }
    }
   }

 else if (line.StartsWith("029")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0602900") >= 0)
    {
	}
    else
    {
     pricat = "RFF+API:"+line.Substring(3)+"'";
     // The reference is also kept in seg29_sp for use outside this method.
     valneriomain.seg29_sp = line.Substring(3);
    }
   }

 else if (line.StartsWith("030")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0603000") >= 0)
    {
	}
    else
    {
    if (line.Contains(";"))
    {
     if (! valneriomain.deg(line.Substring(3),0).Equals(""))
     {
      pricat = "RFF+VA:"+valneriomain.deg(line.Substring(3),0)+"'";  
     }
     // wpos030 counts the ';' characters in the whole line. Each COM part below needs at least as
     // many separators as its field index and a non-empty field.
     int wpos030 = line.Count(c => c == ';');
     if (! valneriomain.deg(line.Substring(3),1).Equals(""))
     {
      // cta30 is set once a contact name is written and is not cleared in this method, so later
      // 030 lines also skip the bare CTA+PD added below.
      pricat += "\r\nCTA+PD+:"+valneriomain.deg(line.Substring(3),1)+"'";
      valneriomain.cta30 = true;
     }	

     if (wpos030 >= 2 && ! valneriomain.deg(line.Substring(3),2).Equals("")
        )
     {
      // A phone number with no contact written so far gets a bare CTA+PD to belong to. Example:
      // wpos 2, fields DE1, empty and 0301, and cta30 unset give RFF+VA:DE1', CTA+PD' and
      // COM+0301:TE' on three lines.
      if (! valneriomain.cta30)
      {
       pricat += "\r\nCTA+PD'"; 
      }
      pricat += "\r\nCOM+"+valneriomain.deg(line.Substring(3),2)+":TE'";
     }

     if (wpos030 >= 3 && ! valneriomain.deg(line.Substring(3),3).Equals("")
        )
     {
      pricat += "\r\nCOM+"+valneriomain.deg(line.Substring(3),3)+":FX'";
     }

     if (wpos030 >= 4 && ! valneriomain.deg(line.Substring(3),4).Equals("")
        )
     {
      pricat += "\r\nCOM+"+valneriomain.deg(line.Substring(3),4)+":EM'";
     }	
    } 
    else
    {
     pricat = "RFF+VA:"+line.Substring(3)+"'";
    }
    }
   }

 else if (line.StartsWith("034")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0603400") >= 0)
    {
	}
    else
    {
    if (line.Contains(";"))
    {
     pricat = "NAD+DP+"+valneriomain.adrreturn(line);
     // The delivery address is also kept in lanschrift. It holds fields 1 to 3 as separate lines,
     // plus a last line joining fields 4 to 6 with spaces.
     valneriomain.lanschrift = valneriomain.deg(line.Substring(3),1)+"\n";
     valneriomain.lanschrift += valneriomain.deg(line.Substring(3),2)+"\n";
     valneriomain.lanschrift += valneriomain.deg(line.Substring(3),3)+"\n";
     valneriomain.lanschrift += valneriomain.deg(line.Substring(3),4)+" "
        + valneriomain.deg(line.Substring(3),5)+" "
        + valneriomain.deg(line.Substring(3),6);
    }
    else
    {
     // laegentest sees only field 0 here, while the NAD text carries the whole rest of the line.
     pricat = "NAD+DP+"+line.Substring(3)
              +editec.laegentest(valneriomain.deg(line.Substring(3),0))
              +"'";
     valneriomain.lanschrift = line.Substring(3);
    }
    }
   }

 else if (line.StartsWith("035")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0603500") >= 0)
    {
	}
    else
    {
     pricat = "RFF+API:"+line.Substring(3)+"'";
     // v35 keeps the text with a 'Zusatz ' label for use outside this method.
     valneriomain.v35 = "Zusatz "+line.Substring(3);
    }
   }

 else if (line.StartsWith("037")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0603700") >= 0)
    {
	}
    else
    {
     pricat = "CTA+PD+:"+line.Substring(3)+"'";
    }
   }

 else if (line.StartsWith("043")) 
   {
    string ssy="";
    if (line.Contains(";"))
    {
     // 043 has no prfdaten check, so it is always converted and drawn.
     pricat = "NAD+SU+"+valneriomain.adrreturn(line);
     ssy = valneriomain.deg(line.Substring (3),1)+" - ";
     ssy += valneriomain.deg(line.Substring (3),2)+" - ";
     ssy += valneriomain.deg(line.Substring (3),3)+" - ";
     ssy += valneriomain.deg(line.Substring (3),4)+" ";
     ssy += valneriomain.deg(line.Substring (3),5)+" "
        + valneriomain.deg(line.Substring (3),6);
    }
    else
    {
     // An empty 043 line takes its segment from eigeneadr(0). ssy then stays empty, so the drawing
     // below writes nothing visible.
     if (line.Substring(3).Equals(""))
     {
      pricat = valneriomain.eigeneadr(0);
     }
     else
     {
      pricat = "NAD+SU+"+line.Substring(3)
               +editec.laegentest(valneriomain.deg(line.Substring(3),0))+"'";
      ssy = line.Substring(3);
     }
    }
    // The rect is reset to a fixed box on every 043 line before drawing. That rect stays on
    // valneriomain for later DrawString calls, such as the one for 011.
    valneriomain.rect = new XRect ( 40, 120, 350, 232);
    valneriomain.tf.DrawString(ssy,
        restext, XBrushes.Black, 
        valneriomain.rect , XStringFormats.TopLeft);
   }

 else if (line.StartsWith("044")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0604400") >= 0)
    {
	}
    else
    {
     if (line.Contains("Bank"))
     {  
      // Substring(7) skips the prefix and four more characters. That equals the prefix plus 'Bank'
      // only when the word follows the prefix directly. Fields 1 and 2 of the remainder then fill
      // the FII segment.
      pricat = "FII+RB+"+valneriomain.deg(line.Substring(7),1)+"+"
               +valneriomain.deg(line.Substring(7),2)+":25:5'";
     }
     else
     {  
      pricat = "RFF+API:"+line.Substring(3)+"'";
     }
    }
   }

 else if (line.StartsWith("045")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0604500") >= 0)
    {
	}
    else
    {
    if (line.Contains(";"))
    {
     if (! valneriomain.deg(line.Substring(3),0).Equals(""))
     {
      pricat = "RFF+VA:"+valneriomain.deg(line.Substring(3),0)+"'\r\n";
     }
     if (! valneriomain.deg(line.Substring(3),1).Equals(""))
     {
      pricat += "\r\nCTA+OC+:"+valneriomain.deg(line.Substring(3),1)+"'";
      // The contact name is also kept in aspv, and cta45 marks that a named CTA+OC exists. The
      // flag is not cleared here, so it also affects later 045 lines.
      valneriomain.aspv = valneriomain.deg(line.Substring(3),1);
      valneriomain.cta45 = true;
     }	
     // Each COM part sits in its own try, so an exception for one field drops only that part. The
     // bare CTA+OC is added only while cta45 is unset.
     try
     {
      if (! valneriomain.cta45)
      {
       pricat += "\r\nCTA+OC'"; 
      }
      pricat += "\r\nCOM+"+valneriomain.deg(line.Substring(3),2)+":TE'";
     }
     catch (Exception)
     {
     }

     try
     {
      pricat += "\r\nCOM+"+valneriomain.deg(line.Substring(3),3)+":EM'";
     }
     catch (Exception)
     {
     }

     try
     {
      pricat += "\r\nCOM+"+valneriomain.deg(line.Substring(3),4)+":AO'";
     }
     catch (Exception)
     {
     }
    } 
    else
    {
     // Without ';' the RFF still goes through deg and uses field 0.
     pricat = "RFF+VA:"+valneriomain.deg(line.Substring(3),0)+"'";
    }
    }
   }

 else if (line.StartsWith("049")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0604900") >= 0)
    {
	}
    else
    {
     pricat = "NAD+P2+"+line.Substring(3)
              +editec.laegentest(valneriomain.deg(line.Substring(3),0))+"'";	
    }
   }

 else if (line.StartsWith("051")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0605100") >= 0)
    {
	}
    else
    {
     // A rate of '0', or one that k2p formats as '0.00', gives the exempt form with category E.
     // Any other rate goes through k2p into the rate component with category S.
     if (line.Substring(3).Equals("0") 
       || valneriomain.k2p(line.Substring(3)).Equals("0.00")
        )
     {
      pricat = "TAX+7+VAT++++E'";
     }
     else
     {	
      pricat = "TAX+7+VAT+++:::"
             +valneriomain.k2p(line.Substring(3))+"+S'";
     }	
    }
     // These stores sit outside the prfdaten check, so mwstsatz and seg51_sp are updated even when
     // the TAX segment is switched off.
     valneriomain.mwstsatz = valneriomain.k2p(line.Substring(3));
     valneriomain.seg51_sp = valneriomain.mwstsatz;
   }

 else if (line.StartsWith("052")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0605200") >= 0)
    {
	}
    else
    {
     pricat = "CUX+2:"+line.Substring(3)+":8'";
    }
     // seg52_sp is kept even when prfdaten switches off the CUX output.
     valneriomain.seg52_sp = line.Substring(3);
   }

 else if (line.StartsWith("053")) 
   {
    // wegeln defaults to '3'. The prfdaten codes '0605302' and '0605303' force '1' and '2' before
    // the text is read. Otherwise the upper-cased text is matched against German and English
    // names, and unmatched text keeps '3'. Example: '053Preisgruppe' becomes 'PREISGRUPPE', maps
    // to '10' and returns PGI+10'.
    string wegeln = "3";
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0605300") >= 0)
    {
	}
    else
    {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0605302") >= 0)
    {	
     wegeln = "1";	
    }
    else
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0605303") >= 0)
    {	
     wegeln = "2";	
    }
    else
    {
     string pgt053 = line.Substring(3).ToUpper();
     if (   pgt053.Equals("KEINE PREISGRUPPE")
         || pgt053.Equals("NO PRICE GROUP USED")
        )
     {
      wegeln = "2";
     }
     else
     if (   pgt053.Equals("KATALOG")
         || pgt053.Equals("CATALOGUE")
        )
     {
      wegeln = "3";
     }
     else
     if (   pgt053.Equals("PRODUKTGRUPPE PREIS")
         || pgt053.Equals("GROUP OF PRODUCTS WITH SAME PRICE")
        )
     {
      wegeln = "4";
     }	
     else
     if (   pgt053.Equals("KEINE GRUPPE")
         || pgt053.Equals("NO GROUP USED")
        )
     {
      wegeln = "9";
     }	
     else
     if (   pgt053.Equals("PREISGRUPPE")
         || pgt053.Equals("PRICE GROUP")
        )
     {
      wegeln = "10";
     }	
     else
     if (   pgt053.Equals("PRODUKTGRUPPE")
         || pgt053.Equals("PRODUCT GROUP")
        )
     {
      wegeln = "11";
     }	
    }

     pricat = "PGI+"+wegeln+"'";
    }
     // sw53 is set for every 053 line, including one switched off by '0605300'.
     valneriomain.sw53 = true;
   }

 else if (line.StartsWith("054")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0605400") >= 0)
    {
	}
    else
    {
     pricat = "DTM+13:"+valneriomain.dat2jmt(line.Substring(3))+":102'";
     // vzahl1 is appended to, not replaced, so each 054 line adds one more ' Zahlung bis ...'
     // part.
     valneriomain.vzahl1 = valneriomain.vzahl1 + " Zahlung bis "
                          +line.Substring(3);
    }
   }

 else if (line.StartsWith("055")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0605500") >= 0)
    {
	}
    else
    {
     pricat = "PAT+22++5:3:D:"+line.Substring(3)+"'";
     // 055 starts vzahl2 and 057 extends it, so they must arrive in that order. A 055 with 30 and
     // then a 057 with 2 give '30 Tage mit 2 Skonto'. A 055 arriving after the 057 replaces the
     // text.
     valneriomain.vzahl2 = line.Substring(3)+" Tage mit ";
    }
   }

 else if (line.StartsWith("056")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0605600") >= 0)
    {
	}
    else
    {
     pricat = "DTM+12:"+valneriomain.dat2jmt(line.Substring(3))+":102'";
    }
   }

 else if (line.StartsWith("057")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0605700") >= 0)
    {
	}
    else
    {
     pricat = "PCD+12:"+valneriomain.k2p(line.Substring(3))+"'";	
     valneriomain.vzahl2 = valneriomain.vzahl2 + line.Substring(3)+" Skonto";	
    }
   }

 else if (line.StartsWith("059")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0605900") >= 0)
    {
	}
    else
    {
     pricat = "TDT+20++"+valneriomain.transport(line.Substring(3))+"'";	
    }
   }

 else if (line.StartsWith("060")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0606000") >= 0)
    {

	}
    else
    {
     pricat = "TOD+6++"+valneriomain.lbd(line.Substring(3))+"'";	
    }
   }

 else if (line.StartsWith("061")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0606100") >= 0)
    {
	}
    else
    {
     // The whole line is lower-cased and tested for keywords in order, and the first match wins.
     // 'Versandzuschlag' contains 'zuschlag', so it is handled as a surcharge, not as freight,
     // because that test comes first. Text with no keyword returns empty. Only the surcharge form
     // carries the line text.
     if (line.ToLower().Contains("rabatt"))
     {	
      pricat = "ALC+A+++1+DI'";	
     }
     else
     if (line.ToLower().Contains("zuschlag"))
     {	
      pricat = "ALC+C+"+line.Substring(3)+"'";	
     }
     else
     if (   line.ToLower().Contains("versand")
         || line.ToLower().Contains("frachtkosten") 
         || line.ToLower().Contains("porto")
        )
     {	
      pricat = "ALC+C++2+1+FC'";	
     }
     else
     if (line.ToLower().Contains("versicherung"))
     {	
      pricat = "ALC+C++2+1+IN'";	
     }
     else
     if (line.ToLower().Contains("verpackung"))
     {	
      pricat = "ALC+C++2+1+PC'";	
     }
    }	
   }

 else if (line.StartsWith("068")) 
   {
    // countline rises once per 068 line and numbers the LIN. 069 and 070 also raise it when they
    // open their own LIN.
    valneriomain.countline += 1;
    string poss = "";
    if (line.Contains(";"))
    {
     // Field 1 names the item status. Known German words map to fixed codes, and any other text
     // passes unchanged into the LIN.
     poss = valneriomain.deg(line.Substring(3),1);
     if (poss.Equals("Relaunch")) 
     {
      poss = "74";
     }
     else
     if (poss.Equals("Auslauf")) 
     {
      poss = "2";
     }
     else
     if (poss.Equals("Standard")) 
     {
      poss = "11";
     }
     else
     if (poss.Equals("Folgeartikel"))
     {
      poss = "38";
     }
     else
     if (poss.Equals("Neuheit")) 
     {
      poss = "1";
     }
     else
     if (poss.Equals("Änderung")) 
     {
      poss = "3";
     }
    }
    // Empty text gives only the line number. In the ';' form the article number is field 0, and an
    // empty field 0 leaves it out. Without ';' the whole text is the number.
    if (line.Substring(3).Equals(""))
    {
     pricat = "LIN+"+valneriomain.countline.ToString()+"'";
    }
    else
    if (line.Contains(";"))
    {
     if (poss.Equals("") 
        && valneriomain.deg(line.Substring (3),0).Equals(""))
     {
      pricat = "LIN+"+valneriomain.countline.ToString()+"'";
     }
     else
     if (valneriomain.deg(line.Substring (3),0).Equals(""))
     {
      pricat = "LIN+"+valneriomain.countline.ToString()+"+"+poss+"'";
     }
     else
     {
      pricat = "LIN+"+valneriomain.countline.ToString()+"+"
        +poss+"+"+valneriomain.deg(line.Substring (3),0)+":";
      // d01b picks SRV instead of EN as the code list for the article number.
      if (valneriomain.d01b) pricat+="SRV'"; else pricat+="EN'";
     }
     // The three extra article numbers are written to valneriomain only in the ';' form, each in
     // its own try. Whatever they hold afterwards is emitted as PIA segments below, whichever form
     // the line has.
     try
     {
      valneriomain.uvpgtin = valneriomain.deg(line.Substring (3),2);
     }
     catch (Exception)
     {
     }

     try
     {
      valneriomain.vegtin = valneriomain.deg(line.Substring (3),3);
     }
     catch (Exception)
     {
     }

     try
     {
      valneriomain.vorgtin = valneriomain.deg(line.Substring (3),4);
     }
     catch (Exception)
     {
     }
    }
    else
    {
	 pricat = "LIN+"+valneriomain.countline.ToString()+"+"
		     +poss+"+"+line.Substring(3)+":";
	 // Without ';' the number is checked with IsValidGtin. A valid one is tagged EN, or SRV when
	 // d01b is set, and anything else is tagged SA. Example: d01b unset, countline rising to 5 and
	 // a valid number N give LIN+5++N:EN'.
	 if (valneriomain.IsValidGtin(line.Substring(3)))
	 {
	  if (valneriomain.d01b)
       pricat += "SRV'";
      else
	      pricat += "EN'";
	 }
	 else
	 {
	  pricat += "SA'";
	 }
    }
    // pos tells 069 and 070 that a LIN is already open for this item; 071 and 072 clear it again.
    valneriomain.pos = true;
    valneriomain.sw85 = false;
    if (! valneriomain.uvpgtin.Equals(""))
    {
	     pricat += "\r\nPIA+1+"+valneriomain.uvpgtin+":TG'";
    }

    if (! valneriomain.vegtin.Equals(""))
    {
	     pricat += "\r\nPIA+1+"+valneriomain.vegtin+":EN'";
    }

    if (! valneriomain.vorgtin.Equals(""))
    {
	     pricat += "\r\nPIA+4+"+valneriomain.vorgtin+":EN'";
    }

    
   }

 else if (line.StartsWith("069")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0606900") >= 0)
    {
	}
    else
    {
     string lin069 = "";
     bool sw69w = false;
     // If no 068 has opened a LIN, 069 opens one itself and puts it, ending in CR LF, in front of
     // its PIA segments.
     if (! valneriomain.pos)
     {
      valneriomain.countline += 1;
      lin069 = "LIN+"+valneriomain.countline.ToString()+"'\r\n";	
     } 
     pricat = lin069;
     // sw69w records that a first PIA was written, so the next one gets a CR LF in front. When
     // field 0 is empty, pricat is either empty or a LIN that already ends in CR LF.
     if (! valneriomain.deg (line.Substring(3),0).Equals(""))
     {
      pricat = lin069+"PIA+1+"+valneriomain.deg(line.Substring(3),0)+":GU'";
      sw69w = true;
     }
     if (line.Contains(";"))
     { 
      int wpos069 = line.Count(c => c == ';');
      if (wpos069 >=1 && ! valneriomain.deg (line.Substring(3),1).Equals(""))
      {
       if (sw69w)
       {
        pricat += "\r\n";
       }
       pricat += "PIA+1+"+valneriomain.deg(line.Substring(3),1)+":HS'";
      }
      if (wpos069 >= 2 && ! valneriomain.deg (line.Substring(3),2).Equals(""))
      {
       pricat += "\r\nPIA+1+"+valneriomain.deg(line.Substring(3),2)+":GD:BTE:246'";
      }

      // From field 3 on, each PIA has its own try. Fields 6 to 12 are appended even when empty and
      // are dropped only if building them throws.
      try
      {
       if (! valneriomain.deg (line.Substring(3),3).Equals(""))
       pricat += "\r\nPIA+1+"+valneriomain.deg(line.Substring(3),3)+":GD:DTB:246'";
      }
      catch (Exception)
      {
      }

      try
      {
       if (! valneriomain.deg (line.Substring(3),4).Equals(""))
       pricat += "\r\nPIA+1+"+valneriomain.deg(line.Substring(3),4)+":GD:BLE:246'";
      }
      catch (Exception)
      {
      }

      try
      {
       pricat += "\r\nPIA+1+"+valneriomain.deg(line.Substring(3),6)+":GN:UNSPSC:246'";
      }
      catch (Exception)
      {
      }

      try
      {
       pricat += "\r\nPIA+1+"+valneriomain.deg(line.Substring(3),7)+":GAT::9'";
      }
      catch (Exception)
      {
      }

      try
      {
       pricat += "\r\nPIA+1+"+valneriomain.deg(line.Substring(3),8)+":GAV::9'";
      }
      catch (Exception)
      {
      }

      try
      {
       pricat += "\r\nPIA+1+"+valneriomain.deg(line.Substring(3),9)+":BRI::9'";
      }
      catch (Exception)
      {
      }

      try
      {
       pricat += "\r\nPIA+1+"+valneriomain.deg(line.Substring(3),10)+":GD:PI:9'";
      }
      catch (Exception)
      {
      }

      try
      {
       pricat += "\r\nPIA+1+"+valneriomain.deg(line.Substring(3),11)+":GN:BLS:9'";
      }
      catch (Exception)
      {
      }

      try
      {
       pricat += "\r\nPIA+1+"+valneriomain.deg(line.Substring(3),12)+":GN:LTZ:9'";
      }
      catch (Exception)
      {
      }

     }

     valneriomain.pos = true;
    }
   }

 else if (line.StartsWith("070")) 
   {
    string lin070 = "";
    string druck = "5";
    // As in 069, a LIN is opened only when no 068 or 069 left pos set. This branch tests only the
    // prfdaten code '0607002'.
    if (! valneriomain.pos)
    {
     valneriomain.countline += 1;
     lin070 = "LIN+"+valneriomain.countline.ToString()+"'\r\n";     
    }
    else
    {
     druck = "1";
    }
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0607002") >= 0)
    {
	}
    else
    {
     if (line.Contains(";"))
     {
      pricat = lin070+"PIA+1+"+valneriomain.deg(line.Substring(3),0)+":SA::91'";
      // Field 0 is always written, and a non-empty field 1 adds a second PIA. Fields 2 and 3 each
      // sit in their own try.
      if (! valneriomain.deg(line.Substring(3),1).Equals(""))
      {
       pricat += "\r\nPIA+2+"+valneriomain.deg(line.Substring(3),1)+":SA::91'";
      }

      try
      {
       pricat += "\r\nPIA+1+"+valneriomain.deg(line.Substring(3),2)+":IN:AID:9'";
      }
      catch (Exception)
      {
      }

      try
      {
       pricat += "\r\nPIA+1+"+valneriomain.deg(line.Substring(3),3)+":MF'";
      }
      catch (Exception)
      {
      }
     }
     else
     {
      // Without ';' the whole text after the prefix is the single number.
      pricat = lin070+"PIA+1+"+line.Substring(3)+":SA::91'";
     }
     // sw85 is cleared as by 068; it is not read in this method.
     valneriomain.sw85 = false;
    }
   }

 else if (line.StartsWith("071")) 
   {
    string druck = "5";
    // For 071 the prfdaten code '0607102' does not switch the line off. It selects a short form
    // with BP and IN parts. Without that code the line is split on ';'.
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0607102") >= 0)
    {
     if (line.Contains(";"))
     {
      pricat = "PIA+"+druck+"+"+valneriomain.deg(line.Substring(3),0)+":BP'";
      if (! valneriomain.deg (line.Substring(3),1).Equals("") 
         || ! valneriomain.deg (line.Substring(3),0).Equals(""))
      {
       pricat += "\r\n";
      }
      pricat += "PIA+1+"+valneriomain.deg(line.Substring(3),1)+":IN'";
     }
     else
     {
      pricat = "PIA+"+druck+"+"+valneriomain.deg(line.Substring(3),0)+":BP'";     
     }
    }
    else
    {
     if (line.Contains(";"))
     {
      // wa071 keeps the prefix in element 0, hence Substring(3) there only. Example:
      // '071A1;B2;C3;D4' has 3 separators and gives PIA+1+A1:DW, PIA+5+B2:IB, PIA+1+C3:PV and
      // PIA+5+D4:UP. Elements 4 and 5 do not exist, so their tries throw and add nothing.
      string [] wa071 = line.Split(new Char[] {';'});
      int wpos071 = line.Count(c => c == ';');
      if (wpos071 >= 1 && ! wa071[0].Substring(3).Equals(""))
      {
       pricat = "PIA+1+"+wa071[0].Substring(3)+":DW'";
      }	
      if (wpos071 >= 2 && ! wa071[1].Equals(""))
      {
       pricat += "\r\nPIA+5+"+wa071[1]+":IB'";
      }
      if (wpos071 >= 3 && ! wa071[2].Equals(""))
      {
       pricat += "\r\nPIA+1+"+wa071[2]+":PV'";
      }
      if (wpos071+1 == 4 && ! wa071[3].Equals(""))
      {
       pricat += "\r\nPIA+5+"+wa071[3]+":UP'";	
      }

      try
      {
       pricat += "\r\nPIA+5+"+wa071[4]+":IS'";
      }
      catch (Exception)
      {
      }

      try
      {
       pricat += "\r\nPIA+1+"+wa071[5]+":NB'";   
      }
      catch (Exception)
      {
      }

     }
     else
     {
      pricat = "PIA+1+"+line.Substring(3)+":DW'";		
     }
    }
    // pos is cleared, so a following 069 or 070 opens a new LIN.
    valneriomain.pos = false;	
   }

 else if (   line.StartsWith("004") || line.StartsWith("007") || line.StartsWith("008")
          || line.StartsWith("013") || line.StartsWith("014") || line.StartsWith("015")
          || line.StartsWith("016") || line.StartsWith("019") || line.StartsWith("020")
          || line.StartsWith("023") || line.StartsWith("031") || line.StartsWith("032")
          || line.StartsWith("033") || line.StartsWith("038") || line.StartsWith("039")
          || line.StartsWith("040") || line.StartsWith("041") || line.StartsWith("042")
          || line.StartsWith("046") || line.StartsWith("047") || line.StartsWith("058")
          || line.StartsWith("062") || line.StartsWith("063") || line.StartsWith("064")
          || line.StartsWith("065") || line.StartsWith("066") || line.StartsWith("067")
         )
   {
   }

 else if (   line.StartsWith("072")
          || valneriomain.sw10009
          || valneriomain.sw10034
         ) 
   {
    // The branch is entered for 072 lines, and for any line while sw10009 or sw10034 is set, but
    // only after every earlier prefix test has failed. The preceding list of prefixes with an
    // empty body catches those lines first, so they are never taken as continuation text.
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0607200") >= 0)
    {
	}
    else
    {
     // cnt072 counts separators. Several codes add an optional extra component only when it is
     // exactly 2, or exactly 3 for 10016.
     int cnt072 = line.Count(c => c == ';');
     if (   line.Contains(";")
         || valneriomain.sw10009
         || valneriomain.sw10034
        )
     {
      string fil072 = "";
      int art072 = 0;
      try
      {
       // art072 is the numeric code in field 0. Text that is not a number, as on a continuation
       // line, leaves it 0.
       art072 = Convert.ToInt32(valneriomain.deg(line.Substring(3),0));
      }
      catch (Exception)
      {
      }

      // Codes 10001 to 10003 pick the first descriptor qualifier and take its text from field 1.
      // They always add three more descriptors from fields 2 to 4.
      if (art072 >= 10001 && art072 <= 10003)
      {
       if (art072 == 10001)
       {
        pricat = "IMD+F+76+:::"+valneriomain.deg(line.Substring(3),1)+"'";
       }
       else
       if (art072 == 10002)
       {
        pricat = "IMD+F+75+:::"+valneriomain.deg(line.Substring(3),1)+"'";
       }
       if (art072 == 10003)
       {
        pricat = "IMD+F+84+:::"+valneriomain.deg(line.Substring(3),1)+"'";
       }
       pricat += "\r\nIMD+F+81+:::"+valneriomain.deg(line.Substring(3),2)+"'";
       pricat += "\r\nIMD+F+BPD+:::"+valneriomain.deg(line.Substring(3),3)+"'";
       pricat += "\r\nIMD+F+80+:::"+valneriomain.deg(line.Substring(3),4)+"'";
      }
      else
      if (art072 == 10004)
      {
       pricat = "IMD+F+MD+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10005)
      {
       fil072 = "";
       if (cnt072 == 2)
       {
        // Example: with 2 separators and fields 1 and 2 being Name and X, the result is
        // IMD+F+ANM+:::Name::X'. With any other count the extra part is left out.
        fil072 = "::"+valneriomain.deg(line.Substring(3),2);
       }
       pricat = "IMD+F+ANM+:::"+valneriomain.deg(line.Substring(3),1)+fil072+"'";
      }
      else
      if (art072 == 10006)
      {
       // Braces are replaced by spaces and the text is trimmed before each brand name is written.
       pricat = "IMD+F+BRN+:::"+valneriomain.deg(line.Substring(3),1).Replace('}',' ').Replace('{',' ').Trim()+"'";
       try
       {
        pricat += "\r\nIMD+F+SBN+:::"+valneriomain.deg(line.Substring(3),2).Replace('}',' ').Replace('{',' ').Trim()+"'";
       }
       catch (Exception)
       {
       }
      }
      else
      if (art072 == 10007)
      {
       pricat = "IMD+F+38+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10008)
      {
       pricat = "IMD+F+CER+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10009 || valneriomain.sw10009)
      {
       // A description opened and closed at once with '{}' gives no segment.
       if (line.Contains("07210009;{}"))
       {
        pricat = "";
       }
       else
       {
        string dsc072;
        // A description can span lines. A line starting '07210009;{' sets sw10009, and each
        // following line that reaches this branch is taken whole as text until one ends in '}',
        // which clears the flag. The first line gives only field 1. Every line yields its own DSC
        // segment, with braces blanked and colons escaped as '?:'.
        if (valneriomain.sw10009)
        {
         dsc072 = line.Replace('}',' ').Replace('{',' ');
        }
        else
        {
         dsc072 = valneriomain.deg(line.Substring(3),1).Replace('}',' ').Replace('{',' ');
        }
        if (line.StartsWith("07210009;{"))
        {
         valneriomain.sw10009 = true;
        }
        if (line.EndsWith("}"))
        {
         valneriomain.sw10009 = false;
        }
        pricat = "IMD+F+DSC+:::"+dsc072.Replace(":","?:").Trim()+"'";
       }
      }
      else
      if (art072 == 10010)
      {
       // Values of up to three characters are used directly. Longer ones are replaced by kt7009's
       // result for field 2.
       if (valneriomain.deg(line.Substring(3),1).Length <= 3)
       {
        pricat = "IMD+C++"+valneriomain.deg(line.Substring(3),1)+"'";
       }
       else
       {
        pricat = "IMD+C++"+valneriomain.kt7009(valneriomain.deg(line.Substring(3),2))+"'";
       }
      }
      else
      if (art072 == 10011)
      {
       pricat = "IMD+C+SGR+"+valneriomain.deg(line.Substring(3),1)+"::89'";
      }
      else
      if (art072 == 10012)
      {
       pricat = "IMD+C+UP5+:::"+valneriomain.deg(line.Substring(3),1)+"'";
       pricat += "\r\nIMD+C+UP6+:::"+valneriomain.deg(line.Substring(3),2)+"'";
       pricat += "\r\nIMD+C+UP7+:::"+valneriomain.deg(line.Substring(3),3)+"'";
       pricat += "\r\nIMD+C+UP8+:::"+valneriomain.deg(line.Substring(3),4)+"'";
       pricat += "\r\nIMD+C+UP9+:::"+valneriomain.deg(line.Substring(3),5)+"'";
      }
      else
      if (art072 == 10013)
      {
       pricat = "IMD+B+TPE+"+valneriomain.deg(line.Substring(3),1)+":::"
         +valneriomain.deg(line.Substring(3),2)+"'";
      }
      else
      if (art072 == 10014)
      {
       pricat = "IMD+F+XB2+::91:"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10015)
      {
       pricat = "IMD+F+77+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10016)
      {
       fil072 = "";
       if (cnt072 == 3)
       {
        // 10016 already uses fields 1 and 2, so its extra part needs exactly 3 separators.
        fil072 = "::"+valneriomain.deg(line.Substring(3),3);
       }
       pricat = "IMD+B+78+"+valneriomain.deg(line.Substring(3),1)+"::91:"
         +valneriomain.deg(line.Substring(3),2)+fil072+"'";
      }
      else
      if (art072 == 10017)
      {
       fil072 = "";
       if (cnt072 == 2)
       {
        fil072 = "::"+valneriomain.deg(line.Substring(3),2);
       }
       pricat = "IMD+B++PAD::91:"+valneriomain.deg(line.Substring(3),1)+fil072+"'";
      }
      else
      if (art072 == 10018)
      {
       pricat = "IMD+B+MNF+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10019)
      {
       fil072 = "";
       if (cnt072 == 2)
       {
        fil072 = "::"+valneriomain.deg(line.Substring(3),2);
       }
       pricat = "IMD+F+126+:::"+valneriomain.deg(line.Substring(3),1)+fil072+"'";
      }
      else
      if (art072 == 10020)
      {
       pricat = "IMD+F+82+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10021)
      {
       pricat = "IMD+F+83+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10022)
      {
       pricat = "IMD+F+86+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10023)
      {
       pricat = "IMD+F+BVP+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10024)
      {
       pricat = "IMD+F+HRG+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10025)
      {
       pricat = "IMD+F+ILS+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10026)
      {
       pricat = "IMD+F+ITP+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10027)
      {
       pricat = "IMD+F+RGS+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10028)
      {
       pricat = "IMD+F+SSP+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10029)
      {
       pricat = "IMD+F+NAR+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10030)
      {
       pricat = "IMD+F+TRA+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10031)
      {
       pricat = "IMD+F+SYS+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10032)
      {
       pricat = "IMD+F+GEN+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10033)
      {
       pricat = "IMD+F+PLU+:::"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (   (art072 == 10034 || valneriomain.sw10034)
          && line.Contains("{}")
         )
      {
       // Any 10034 or continuation line containing '{}' gives no segment.
       pricat = "";
      }
      else
      if (   (art072 == 10034 || valneriomain.sw10034)
         )
      {
       string tds072;
       // 10034 spans lines by the same rules as 10009, using sw10034, the start text '07210034;{'
       // and the TDS qualifier, with colons escaped as '?:'.
       if (valneriomain.sw10034)
       {
        tds072 = line.Replace('}',' ').Replace('{',' ');
       }
       else
       {
        tds072 = valneriomain.deg(line.Substring(3),1).Replace('}',' ').Replace('{',' ');
       }
       if (line.StartsWith("07210034;{"))
       {
        valneriomain.sw10034 = true;
       }
       if (line.EndsWith("}"))
       {
        valneriomain.sw10034 = false;
       }
       pricat = "IMD+F+TDS+::9:"+tds072.Replace(":","?:").Trim()+"'";
      }
      else
      if (art072 == 10035)
      {
       // Codes 10035 to 10039 write nothing when field 1 is empty after braces are removed and the
       // text is trimmed.
       string txt072 = valneriomain.deg(line.Substring(3),1).Replace('}',' ').Replace('{',' ').Trim();
       if (! txt072.Equals(""))
       {
        pricat = "IMD+C+13+:189::"+txt072+"'";
       }
      }
      else
      if (art072 == 10036)
      {
       string txt072 = valneriomain.deg(line.Substring(3),1).Replace('}',' ').Replace('{',' ').Trim();
       if (! txt072.Equals(""))
       {
        pricat = "IMD+C+EN2+:::"+txt072+"'";
       }
      }
      else
      if (art072 == 10037)
      {
       string txt072 = valneriomain.deg(line.Substring(3),1).Replace('}',' ').Replace('{',' ').Trim();
       if (! txt072.Equals(""))
       {
        pricat = "IMD+F+DIS+:::"+txt072+"'";
       }
      }
      else
      if (art072 == 10038)
      {
       string txt072 = valneriomain.deg(line.Substring(3),1).Replace('}',' ').Replace('{',' ').Trim();
       if (! txt072.Equals(""))
       {
        // Field 1 only decides whether the two fixed segments are written; its text is not copied
        // into them.
        pricat = "IMD+C++ORU::9'\r\n";
        pricat += "IMD+C+AVI::9+ORU::9'";
       }
      }
      else
      if (art072 == 10039)
      {
       string txt072 = valneriomain.deg(line.Substring(3),1).Replace('}',' ').Replace('{',' ').Trim();
       if (! txt072.Equals(""))
       {
        pricat = "IMD+E++:::"+txt072+"::DE'";
       }
      }
      else
      if (art072 == 10040)
      {
       pricat = "IMD+C+13+"+valneriomain.deg(line.Substring(3),1)+":EI1:9'\r\n";
       pricat += "IMD+C+13+"+valneriomain.deg(line.Substring(3),2)+":EI2:9'";
      }
      else
      if (art072 == 10041)
      {
       // For 10041 the first two parts are always built. The later ones each have a try, so a
       // throwing field drops only its part.
       pricat = "IMD+C+ZZ6::9+"+valneriomain.deg(line.Substring(3),1)+":CATCHMETHOD:9'";
       pricat += "\r\nIMD+C+134::9+"+valneriomain.deg(line.Substring(3),2)+":FISHPROD:9'";
       try
       {
        pricat += "\r\nIMD+C+XY9::9+"+valneriomain.deg(line.Substring(3),3)+":Y39:9'";
       }
       catch (Exception)
       {
       }
       try
       {
        pricat += "\r\nIMD+C+XY8::9+"+valneriomain.deg(line.Substring(3),4)+":STORAGE:9'";
       }
       catch (Exception)
       {
       }
       try
       {
        pricat += "\r\nIMD+C+ZZ7::9+"+valneriomain.deg(line.Substring(3),5)+":DATPROCESS:9'";
       }
       catch (Exception)
       {
       }
       try
       {
        pricat += "\r\nIMD+A++PROVENANCE::9:"+valneriomain.deg(line.Substring(3),6)+"::DE'";
       }
       catch (Exception)
       {
       }
       try
       {
        pricat += "\r\nIMD+C+XY7::9+"+valneriomain.deg(line.Substring(3),7)+"::9:"
          +valneriomain.deg(line.Substring(3),8)+"'";
       }
       catch (Exception)
       {
       }
      }
      else
      if (art072 == 10042)
      {
       pricat = "IMD+B+BRN::9+MARKETING::9:"
         +valneriomain.deg(line.Substring(3),1).Replace('}',' ').Replace('{',' ').Trim()+"'";
      }
      else
      if (art072 == 10043)
      {
       fil072 = "";
       if (cnt072 == 2)
       {
        fil072 = "::"+valneriomain.deg(line.Substring(3),2);
       }
       pricat = "IMD+A+ANM::9+REGULATED::9:"+valneriomain.deg(line.Substring(3),1)+fil072+"'";
      }
      else
      if (art072 == 10044)
      {
       fil072 = "";
       pricat = "IMD+C+XX6::9+:::"+valneriomain.deg(line.Substring(3),1)+fil072+"'";
       try
       {
        pricat += "\r\nIMD+C+XX7::9+"+valneriomain.deg(line.Substring(3),2)+"::9'";
       }
       catch (Exception)
       {
       }
      }
      else
      if (art072 == 10045)
      {
       pricat = "IMD+C+XX8::9+"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      if (art072 == 10046)
      {
       fil072 = "";
       if (cnt072 == 2)
       {
        fil072 = "::"+valneriomain.deg(line.Substring(3),2);
       }
       pricat = "IMD+F+XY2::9+:::"+valneriomain.deg(line.Substring(3),1)+fil072+"'";
      }
      else
      if (art072 == 10047)
      {
       fil072 = "";
       if (cnt072 == 2)
       {
        fil072 = "::"+valneriomain.deg(line.Substring(3),2);
       }
       pricat = "IMD+F+FNM::9+:::"+valneriomain.deg(line.Substring(3),1)+fil072+"'";
      }
      else
      if (art072 == 10048)
      {
       pricat = "IMD+A+MED::9+DOSRECO::9:"+valneriomain.deg(line.Substring(3),1)+"'";
       try
       {
        pricat += "\r\nIMD+A+MED::9+DOSRES::9:"+valneriomain.deg(line.Substring(3),2)+"'";
       }
       catch (Exception)
       {
       }
       try
       {
        pricat += "\r\nIMD+A+MED::9+CONTRA::9:"+valneriomain.deg(line.Substring(3),3)+"'";
       }
       catch (Exception)
       {
       }
      }
      else
      if (art072 == 10049)
      {
       pricat = "IMD+A+MET::9+REARING::9:"+valneriomain.deg(line.Substring(3),1)+"'";
       try
       {
        pricat += "\r\nIMD+A+MET::9+BIRTH::9:"+valneriomain.deg(line.Substring(3),2)+"'";
       }
       catch (Exception)
       {
       }
       try
       {
        pricat += "\r\nIMD+A+MET::9+SLAUGHTER::9:"+valneriomain.deg(line.Substring(3),3)+"'";
       }
       catch (Exception)
       {
       }
       try
       {
        pricat += "\r\nIMD+A+MET::9+PROVENANCE::9:"+valneriomain.deg(line.Substring(3),4)+"'";
       }
       catch (Exception)
       {
       }
      }
      else
      if (art072 == 10050)
      {
       pricat = "IMD+C+XX9::9+"+valneriomain.deg(line.Substring(3),1)+"::9'";
      }
      else
      if (art072 == 10051)
      {
       pricat = "IMD+A+169+AGENTS::9:"+valneriomain.deg(line.Substring(3),1)+"'";
      }
      else
      {
       // Any other code, 0 included, treats field 0 as the main description. Fields 1 to 4 become
       // further texts, each only with enough separators and a non-empty value. Field 1 is also
       // skipped when it is '{}'.
       pricat = "IMD+A++:::"+valneriomain.deg(line.Substring(3),0)+"'";
       if (   cnt072 >= 1
           && ! valneriomain.deg(line.Substring(3),1).Equals("")
           && ! valneriomain.deg(line.Substring(3),1).Equals("{}")
          )
       {
        pricat += "\r\nIMD+F+35+:::"+valneriomain.deg(line.Substring(3),1)+"'";
       }
       if (cnt072 >= 2 && ! valneriomain.deg(line.Substring(3),2).Equals(""))
       {
        pricat += "\r\nIMD+C+35+:::"+valneriomain.deg(line.Substring(3),2)+"'";
       }
       if (cnt072 >= 3 && ! valneriomain.deg(line.Substring(3),3).Equals(""))
       {
        pricat += "\r\nIMD+F+98+:::"+valneriomain.deg(line.Substring(3),3)+"'";
       }
       if (cnt072 >= 4 && ! valneriomain.deg(line.Substring(3),4).Equals(""))
       {
        pricat += "\r\nIMD+C+98+:::"+valneriomain.deg(line.Substring(3),4)+"'";
       }
       if (cnt072 == 5 && ! valneriomain.deg(line.Substring(3),5).Equals(""))
       {
        // With exactly 5 separators, field 5 is not returned. It is stored as a season FTX in
        // valneriomain.season.
        valneriomain.season = "FTX+PRD+1+SEA:91+"+valneriomain.deg(line.Substring(3),5)+"'";
       }
      }
     }
     else
     {
      // Without ';' the text is cut after 35 characters and the rest goes into the next component.
      // A 50-character text becomes 35 characters, ':' and 15 characters.
      if (line.Substring(3).Length > 35)
      {
       pricat = "IMD+A++:::"+line.Substring(3,35)+":"+line.Substring(38)+"'";
      }
      else
      {
       pricat = "IMD+A++:::"+line.Substring(3)+"'";
      }
     }
    }
    // pos is cleared after every 072 line, so a later 069 or 070 starts a new LIN.
    valneriomain.pos = false;
   }

 else if (line.StartsWith("073")) 
   {
    // 073 sets meinh, which the 081 to 084 quantity lines and the single-price forms of 089, 091
    // and 093 use as their unit. It must therefore come before them. It has no prfdaten check.
    valneriomain.meinh = valneriomain.mewahl(line.Substring(3));
   }

 else if (line.StartsWith("074")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0607400") >= 0)
    {
	}
    else
    {
     if (line.Contains(";"))
     {
      // HAN, ALI and the DTM texts below are not returned. They are stored on valneriomain for
      // other code to write.
      valneriomain.han_pri = "HAN+"+valneriomain.deg(line.Substring(3),0)+"::9:"
        +valneriomain.deg(line.Substring(3),1)+"'";
     }
     else
     {
      // Without ';' the text is mapped through handhabung.
      valneriomain.han_pri = "HAN+"+valneriomain.handhabung(line.Substring(3))+"'";
     }
    }
   }

 else if (line.StartsWith("075")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0607500") >= 0)
    {
	}
    else
    {
     if (line.Contains(";"))
     {
      if (! valneriomain.deg(line.Substring(3),0).Equals(""))
      {
       // Field 0 goes through landkz into an ALI. When field 1 is set, a second ALI collects
       // sonderkondition results for fields 1 to 5, each after field 1 in its own try.
       valneriomain.ali_pri = "ALI+"+valneriomain.landkz(valneriomain.deg(line.Substring(3),0))+"'";
      }
      if (! valneriomain.deg(line.Substring(3),1).Equals(""))
      {
       valneriomain.sonderkondition(valneriomain.deg(line.Substring(3),1));
       valneriomain.ali_pri += "\r\nALI+++"+valneriomain.sonderkondition(valneriomain.deg(line.Substring(3),1));
       try
       {
        valneriomain.ali_pri += "+"+valneriomain.sonderkondition(valneriomain.deg(line.Substring(3),2));
       }
       catch (Exception)
       {
       }
       try
       {
        valneriomain.ali_pri += "+"+valneriomain.sonderkondition(valneriomain.deg(line.Substring(3),3));
       }
       catch (Exception)
       {
       }
       try
       {
        valneriomain.ali_pri += "+"+valneriomain.sonderkondition(valneriomain.deg(line.Substring(3),4));
       }
       catch (Exception)
       {
       }
       try
       {
        valneriomain.ali_pri += "+"+valneriomain.sonderkondition(valneriomain.deg(line.Substring(3),5));
       }
       catch (Exception)
       {
       }
      }
     }
     else
     {
      valneriomain.ali_pri = "ALI+"+valneriomain.landkz(valneriomain.deg(line.Substring(3),0))+"'";
     }
    }
   }

 else if (line.StartsWith("076")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0607600") >= 0)
    {
	}
    else
    {
     // An empty line, or one whose fields 0 and 1 are both empty, leaves dtm_pri76 unchanged.
     if (   line.Substring(3).Equals("")
         || (   valneriomain.deg(line.Substring(3),1).Equals("")
             && valneriomain.deg(line.Substring(3),0).Equals(""))
        )
     {
     }
     else
     if (   line.Contains(";")
         || line.Contains("-")
         || line.Contains("|")
         || line.Contains(" ")
        )
     {
      // Any of ';', '-', '|' or a space selects the two-value form. Both dat2jmt results are
      // joined with no separator and tagged 718; otherwise a single date is tagged 102.
      valneriomain.dtm_pri76 = "DTM+4:"+valneriomain.dat2jmt(valneriomain.deg(line.Substring(3),0))
        +valneriomain.dat2jmt(valneriomain.deg(line.Substring(3),1))+":718'";
      try
      {
       if (! valneriomain.deg(line.Substring(3),2).Equals(""))
       {
        valneriomain.dtm_pri76 += "\r\nDTM+169:"+valneriomain.dat2jmt(valneriomain.deg(line.Substring(3),2))+":804'";
       }
      }
      catch (Exception)
      {
      }
      try
      {
       valneriomain.dtm_pri76 += "\r\nDTM+541:"+valneriomain.dat2jmt(valneriomain.deg(line.Substring(3),3))+":102'";
      }
      catch (Exception)
      {
      }
     }
     else
     {
      valneriomain.dtm_pri76 = "DTM+4:"+valneriomain.dat2jmt(line.Substring(3))+":102'";
     }
    }
   }

 else if (line.StartsWith("077")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0607600") >= 0)
    {
	}
    else
    {
     if (   line.Contains(";")
         || line.Contains("-")
         || line.Contains("|")
         || line.Contains(" ")
        )
     {
      valneriomain.dtm_pri77 = "DTM+44:"+valneriomain.dat2jmt(valneriomain.deg(line.Substring(3),0))
        +valneriomain.dat2jmt(valneriomain.deg(line.Substring(3),1))+":718'";
     }
     else
     {
      valneriomain.dtm_pri77 = "DTM+44:"+valneriomain.dat2jmt(line.Substring(3))+":102'";
     }
    }
   }

 else if (line.StartsWith("078")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0607800") >= 0)
    {
	}
    else
    {
     if (line.Contains("#"))
     {
      string [] w078 = line.Split(new Char[] {'#'});
      // With '#' the line is rebuilt from its second and third '#' parts in swapped order:
      // '078#b#a' becomes '078ab'.
      line = "078"+w078[2];
      line += w078[1];
     }
     if (line.Contains(";"))
     {
      // Both fields empty returns nothing and keeps the previous dtm_pri78.
      if (   valneriomain.deg(line.Substring(3),1).Equals("")
          && valneriomain.deg(line.Substring(3),0).Equals(""))
      {
       pricat = "";
      }
      else
      if (valneriomain.deg(line.Substring(3),1).Equals(""))
      {
       valneriomain.dtm_pri78 = "DTM+361:"+valneriomain.dat2jmt(valneriomain.deg(line.Substring(3),0))+":102'";
      }
      else
      if (! valneriomain.deg(line.Substring(3),0).Equals(""))
      {
       // With both fields set, field 0 is written as is and field 1 goes through datwert after a
       // ':'. The DTM parts that follow each sit in their own try.
       valneriomain.dtm_pri78 = "DTM+361:"+valneriomain.deg(line.Substring(3),0)+":"
         +valneriomain.datwert(valneriomain.deg(line.Substring(3),1))+"'";
      }
      try
      {
       valneriomain.dtm_pri78 += "\r\nDTM+36:"+valneriomain.deg(line.Substring(3),2)+":"
         +valneriomain.datwert(valneriomain.deg(line.Substring(3),3))+"'";
      }
      catch (Exception)
      {
      }
      try
      {
       valneriomain.dtm_pri78 += "\r\nDTM+767:"+valneriomain.dat2jmt(valneriomain.deg(line.Substring(3),4))+":102'";
      }
      catch (Exception)
      {
      }
      try
      {
       valneriomain.dtm_pri78 += "\r\nDTM+418:"+valneriomain.deg(line.Substring(3),5)+":"
         +valneriomain.datwert(valneriomain.deg(line.Substring(3),6))+"'";
      }
      catch (Exception)
      {
      }
      try
      {
       valneriomain.dtm_pri78 += "\r\nDTM+41E:"+valneriomain.deg(line.Substring(3),7)+":"
         +valneriomain.datwert(valneriomain.deg(line.Substring(3),8))+"'";
      }
      catch (Exception)
      {
      }
     }
     else
     {
      valneriomain.dtm_pri78 = "DTM+361:"+valneriomain.dat2jmt(line.Substring(3))+":102'";
     }
    }
   }

 else if (line.StartsWith("079")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0607900") >= 0)
    {
	}
    else
    {
     bool sw079 = false;
     // An empty line or a lone ';' leaves dtm_pri79 unchanged.
     if (   line.Substring(3).Equals("")
         || line.Substring(3).Equals(";"))
     {
     }
     else
     if (   line.Contains(";")
         || line.Contains("-")
         || line.Contains("|")
         || line.Contains(" ")
        )
     {
      if (! valneriomain.deg(line.Substring(3),0).Equals(""))
      {
       valneriomain.dtm_pri79 = "DTM+194:"+valneriomain.dat2jmt(valneriomain.deg(line.Substring(3),0))+":102'";
       sw079 = true;
      }
      if (! valneriomain.deg(line.Substring(3),1).Equals(""))
      {
       if (sw079)
       {
        valneriomain.dtm_pri79 += "\r\n";
       }
       valneriomain.dtm_pri79 += "\r\nDTM+206:"+valneriomain.dat2jmt(valneriomain.deg(line.Substring(3),1))+":102'";
      }
      try
      {
       // The X32 part is tried on every multi-value line and dropped only if building it throws.
       valneriomain.dtm_pri79 += "\r\nDTM+X32:"+valneriomain.dat2jmt(valneriomain.deg(line.Substring(3),2))+":203'";
      }
      catch (Exception)
      {
      }
     }
     else
     {
      valneriomain.dtm_pri79 = "DTM+194:"+valneriomain.dat2jmt(line.Substring(3))+":102'";
     }
    }
   }

 else if (line.StartsWith("087")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0608700") >= 0)
    {
	}
    else
    {
     // A 'COF' marker right after the prefix selects the AAF tax type, with the value from offset
     // 6. Any other text is a VAT rate.
     if (line.Length > 6 
        && line.Substring(3,3).Equals("COF"))
     {
      pricat = "TAX+7+AAF+++:::"+valneriomain.k2p(line.Substring(6))+"'";		
     }	
     else
     {
      pricat = "TAX+7+VAT+++:::"+valneriomain.k2p(line.Substring(3))+"'";		
     }
    }
   }

 else if (line.StartsWith("080")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0608000") >= 0)
    {
	}
    else
    {
     if (line.Substring(3).Equals(""))
     {
     }
     else
     {
      // w080 keeps the prefix in element 0, so only that element is cut with Substring(3).
      string[] w080 = line.Split(new Char[] {';'});

      if (line.Contains(";"))
      {
       w080 = line.Split(new Char[] {';'});
      }

      string w080a;
      int cnt080 = line.Count(c => c == ';');     

      // The unit is read from element 3 only with exactly 3 separators; otherwise MMT is used for
      // every dimension. Example: '080100;50;20;CMT' gives LN 100, WD 50 and HT 20, all with
      // mewahl('CMT').
      if (cnt080 == 3) 
      {
       w080a = w080[3];
      } 
      else
      {
       w080a = "MMT";
      }
      pricat = "MEA+PD+LN:4+"+valneriomain.mewahl(w080a)+":"
        +w080[0].Substring(3)+"'";
      if (cnt080 >= 1)
      pricat += "\r\nMEA+PD+WD:4+"+valneriomain.mewahl(w080a)+":"
        +w080[1]+"'";
      if (cnt080 >= 2)
      pricat += "\r\nMEA+PD+HT:4+"+valneriomain.mewahl(w080a)+":"
        +w080[2]+"'";

      // Elements 4 and 5 exist only with 4 or more separators, and then the unit has already
      // fallen back to MMT.
      if (cnt080 >= 4 && ! w080[4].Equals(""))
      {
       pricat += "\r\nMEA+PD+DP+"+valneriomain.mewahl(w080a)+":"
        +w080[4]+"'";
      }

      if (cnt080 == 5 && ! w080[5].Equals(""))
      {
       pricat += "\r\nMEA+PD+DI+"+valneriomain.mewahl(w080a)+":"
        +w080[5]+"'";
      }
     }
    }
   }

 else if (line.StartsWith("081")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0608100") >= 0)
    {
	}
    else
    {
    bool sw081 = false;
    // '99999' in field 0 selects a free MEA built from fields 1 to 4, with field 3 mapped as the
    // unit.
    if (valneriomain.deg(line.Substring(3),0).Equals("99999"))
    {
     pricat = "MEA+"+valneriomain.deg(line.Substring(3),1)+"+"
        +valneriomain.deg(line.Substring(3),2)+":4+"
        +valneriomain.mewahl(valneriomain.deg(line.Substring(3),3))+":"
        +valneriomain.deg(line.Substring(3),4)+"'";
    }
    else
    {
     // The unit comes from field 2 through mewahl, and falls back to meinh from the last 073 line
     // when that gives an empty string.
     string wei081 = valneriomain.mewahl(valneriomain.deg(line.Substring(3),2));
     if (wei081.Equals(""))
     {
      wei081 = valneriomain.meinh;
     }
     if (! valneriomain.deg(line.Substring(3),0).Equals(""))
     {
     pricat += "\r\nMEA+PD+AAA+"+wei081+":"
        +valneriomain.k2p(valneriomain.deg(line.Substring(3),0))+"'";
     }

     if (! valneriomain.deg(line.Substring(3),1).Equals(""))
     {
     pricat += "\r\nMEA+PD+AAB+"+wei081+":"
        +valneriomain.k2p(valneriomain.deg(line.Substring(3),1))+"'";
        sw081 = true;
     }

     try
     {        
      if (! valneriomain.deg(line.Substring(3),3).Equals(""))
      {
       // The ABJ measure uses the unit mewahl returns for 'ml', unless field 4 maps to a non-empty
       // unit.
       string wei081a = valneriomain.mewahl("ml");
       if (! valneriomain.mewahl(valneriomain.deg(line.Substring(3),4)).Equals(""))
       {
        wei081a = valneriomain.mewahl(valneriomain.deg(line.Substring(3),4));
       }
       pricat += "\r\nMEA+PD+ABJ+"+wei081a+":"
        +valneriomain.k2p(valneriomain.deg(line.Substring(3),3))+"'";
        sw081 = true;
      }
     }
     catch (Exception)
     {
     }

     // sw081 marks that an AAB or ABJ part was written, and it adds a CR LF before each later
     // part. Each of those parts has its own try, so only a throwing field is dropped.
     try
     {	
      if (! valneriomain.deg(line.Substring(3),5).Equals(""))
      {
       if (sw081)
       {
        pricat += "\r\n";
       }
       pricat += "MEA+AAE+UCO+PCE:"
        +valneriomain.deg(line.Substring(3),5)+"'";
      }
     }
     catch (Exception)
     {
     }

     try
     {	
      if (! valneriomain.deg(line.Substring(3),6).Equals(""))
      {
       if (sw081)
       {
        pricat += "\r\n";
       }
       pricat += "\r\nMEA+AAE+ADX+"+wei081+":"
        +valneriomain.deg(line.Substring(3),6)+"'";
      }
     }
     catch (Exception)
     {
     }
   
     try
     {	
      if (sw081)
      {
       pricat += "\r\n";
      }
      pricat += "MEA+AAE+AEI+"+wei081+":"
        +valneriomain.deg(line.Substring(3),7)+"'";
     }
     catch (Exception)
     {
     }

     try
     {	
      if (sw081)
      {
       pricat += "\r\n";
      }
      pricat += "\r\nMEA+AAE+AAQ+KAH:"
        +valneriomain.deg(line.Substring(3),8)+"'";
     }
     catch (Exception)
     {
     }

     try
     {	
      if (sw081)
      {
       pricat += "\r\n";
      }
      pricat += "\r\nMEA+DT++P1:"
        +valneriomain.deg(line.Substring(3),9)+"'";
     }
     catch (Exception)
     {
     }

     try
     {	
      if (sw081)
      {
       pricat += "\r\n";
      }
      pricat += "\r\nMEA+DT++"+wei081+":"
        +valneriomain.deg(line.Substring(3),10)+":"
        +valneriomain.deg(line.Substring(3),11)+"'";
     }
     catch (Exception)
     {
     }
    }
    }
   }

 else if (line.StartsWith("082")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0608200") >= 0)
    {
	}
    else
    {
     // '99999' in field 0 gives a free QTY with qualifier from field 1, amount from field 2 and
     // unit from field 3.
     if (valneriomain.deg(line.Substring(3),0).Equals("99999"))
     {
      pricat = "QTY+"+valneriomain.deg(line.Substring(3),1)+":"
        +valneriomain.k2p(valneriomain.deg(line.Substring (3),2))+":"
        +valneriomain.mewahl(valneriomain.deg(line.Substring(3),3))+"'";
     }
     else 
     {
      if (line.Contains(";"))
      {
       // w082 comes from the text after the prefix, so element 0 is the first amount. The meinh
       // unit is added only when it is set.
       string [] w082 = line.Substring(3).Split(new Char[] {';'});
       string w082s = "QTY+53:"+valneriomain.k2p(w082[0]);
       if (! valneriomain.meinh.Equals(""))
       {
        w082s += ":"+valneriomain.meinh;       
       }
       w082s += "'";
       pricat = w082s;
       if (! w082[1].Equals(""))
       {
        w082s = "QTY+54:"+valneriomain.k2p(w082[1]);
        if (! valneriomain.meinh.Equals(""))
        {
         w082s += ":"+valneriomain.meinh;       
        }
        w082s += "'";
        pricat += "\r\n"+w082s;
       }
      }
      else
      {	
       // The plain form always writes ':' and meinh, even when meinh is empty.
       pricat = "QTY+53:"+valneriomain.k2p(line.Substring(3))+":"
        +valneriomain.meinh+"'";
      }
     }
    }
   }

 else if (line.StartsWith("083")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0608300") >= 0)
    {
	}
    else
    {
     if (line.Contains(";")
        || ! line.Equals(";;"))
     {
      // cpm083 becomes 2 once QTY+164 is written, and only then does QTY+205 get a CR LF in front.
      // Parts 208 and 201 always start with one.
      int cpm083 = 1;
      if (! valneriomain.k2p(valneriomain.deg(line.Substring(3),0)).Equals(""))
      {
       pricat = "QTY+164:"+valneriomain.k2p(valneriomain.deg(line.Substring(3),0))
        +":"+valneriomain.meinh+"'";
       cpm083++;
      }
      if (! valneriomain.deg(line.Substring(3),1).Equals(""))
      {
       if (cpm083 == 2)
       {
        pricat += "\r\n";
       }
       pricat += "QTY+205:"+valneriomain.k2p(valneriomain.deg(line.Substring(3),1))
        +":"+valneriomain.meinh+"'";
      }
      if (! valneriomain.deg(line.Substring(3),2).Equals(""))
      {
       pricat += "\r\nQTY+208:"+valneriomain.k2p(valneriomain.deg(line.Substring(3),2))
        +":"+valneriomain.meinh+"'";
      }	
      if (! valneriomain.deg(line.Substring(3),3).Equals(""))
      {
       pricat += "\r\nQTY+201:"+valneriomain.k2p(valneriomain.deg(line.Substring(3),3))
        +":"+valneriomain.meinh+"'";
      }	

     }
     else
     {	
      pricat = "QTY+164:"+valneriomain.k2p(line.Substring(3))+":"
        +valneriomain.meinh+"'";
     }
    }
   }

 else if (line.StartsWith("084")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0608400") >= 0)
    {
	}
    else
    {
     if (line.Contains(";")) 
     {
      string w084z = "";
      int cnt084 = line.Count(c => c == ';');
      // w084z becomes CR LF once QTY+52 is written and separates the parts after it. QTY+193 needs
      // exactly 2 separators. X30 and 45E are dropped when element 3 or 4 does not exist.
      string [] w084 = line.Substring(3).Split(new Char[] {';'});
      if (! w084[0].Equals(""))
      {
       pricat = "QTY+52:"+valneriomain.k2p(w084[0])+":"+valneriomain.meinh+"'";
       w084z = "\r\n";
      }
      if (cnt084 >= 2 && ! w084[1].Equals(""))
      {
       pricat += "\r\nQTY+129:"+valneriomain.k2p(w084[1])
         +":"+valneriomain.meinh+"'";
      }
      if (cnt084+1 == 3)
      {
       if (! w084[2].Equals(""))
       {
        pricat += w084z+"QTY+193:"+valneriomain.k2p(w084[2])
          +":"+valneriomain.meinh+"'";
       }
      }
      try
      {
       pricat += w084z+"QTY+X30:"+valneriomain.k2p(w084[3])+"'";
      }
      catch (Exception)
      {
      }
      try
      {
       pricat += "\r\nQTY+45E:"+valneriomain.k2p(w084[4])+"'";
      }
      catch (Exception)
      {
      }
     }
     else
     {
      pricat = "QTY+52:"+valneriomain.k2p(line.Substring(3))+":"+valneriomain.meinh+"'";
     }
    }
   } 

 else if (line.StartsWith("085")) 
   {
    if (valneriomain.prfdaten != null
	 && Array.IndexOf(valneriomain.prfdaten, "0608500") >= 0)
    {
	}
    else
    {
     // The three characters after the prefix choose the text qualifier, and the text starts at
     // offset 6. For most subcodes a ';' makes field 1 of the text after the prefix the language
     // element; otherwise '+DE' is used.
     if (line.Substring(3).Equals(""))
     {
     }
     else
     if (line.Substring(3,3).Equals("ADK"))
     {
      pricat = "FTX+ADK+++"+line.Substring(6)+"'";
     }
     else
     if (line.Substring(3,3).Equals("PIC"))
     {
      // PIC text with '{}' anywhere gives no segment.
      if (line.Contains("{}"))
      {
       pricat = "";
      }
      else
      {
       pricat = "FTX+XB2+++"+line.Substring(6)+"'";
      }  
     }
     else
     if (line.Substring(3,3).Equals("URL"))
     {
      pricat = "FTX+BAP+++"+line.Substring(6)+"'";
     }
     else
     if (line.Substring(3,3).Equals("HAN"))
     {
      pricat = "FTX+HAN+++"+line.Substring(6)+"+DE'";
     }
     else
     if (line.Substring(3,3).Equals("SIN"))
     {
      string filler085sin = "+DE";
      string text085sin = "";
      if (line.Contains(";"))
      {
       // The text is field 0 of what follows the subcode. The language is field 1 counted from
       // offset 3, where the subcode is part of field 0.
       filler085sin = "+"+valneriomain.deg(line.Substring(3),1);
       text085sin = valneriomain.deg(line.Substring (6),0);
      }
      else
      {
       text085sin = line.Substring(6);
      }      
      pricat = "FTX+SIN+++"+text085sin+filler085sin+"'";
     }
     else
     if (line.Substring(3,3).Equals("AGZ"))
     {
      string filler085agz = "+DE";
      string text085agz = "";
      if (line.Contains(";"))
      {
       filler085agz = "+"+valneriomain.deg(line.Substring(3),1);
       text085agz = valneriomain.deg(line.Substring (6),0);
      }
      else
      {
       text085agz = line.Substring(6);
      }      
      pricat = "FTX+AGZ+++"+text085agz+filler085agz+"'";
     }
     else
     if (line.Substring(3,3).Equals("BLY"))
     {     
      string filler085bly = "+DE";
      string text085bly = "";
      if (line.Contains(";"))
      {
       filler085bly = "+"+valneriomain.deg(line.Substring(3),1);
       text085bly = valneriomain.deg(line.Substring (6),0);
      }
      else
      {
       // Plain BLY text longer than 512 characters is split there into a second component: 600
       // characters give 512, ':' and 88.
       if (line.Substring(6).Length > 512)
       {
        text085bly = line.Substring(6,512)+":"+line.Substring(518);
       }
       else
       {
        text085bly = line.Substring(6);
       }
      }      
      if (line.Contains("{}"))
      {
       pricat = "";
      }
      else
      {
       pricat = "FTX+BLY+++"+text085bly.Replace('}',' ').Replace('{',' ').Trim()+filler085bly+"'";
      }
     }
     else
     if (line.Substring(3,3).Equals("X01"))
     {  
      string filler085x01 = "+DE";
      string text085x01 = "";
      if (line.Contains(";"))
      {
       filler085x01 = "+"+valneriomain.deg(line.Substring(3),1);
       text085x01 = valneriomain.deg(line.Substring (6),0);
      }
      else
      {
       text085x01 = line.Substring(6);
      }      
      pricat = "FTX+X01+++"+text085x01+filler085x01+"'";
     }
     else
     if (line.Substring(3,3).Equals("AFG"))
     {      
      string filler085afg = "+DE";
      string text085afg = "";
      if (line.Contains(";"))
      {
       filler085afg = "+"+valneriomain.deg(line.Substring(3),1);
       text085afg = valneriomain.deg(line.Substring (6),0);
      }
      else
      {
       text085afg = line.Substring(6);
      }      
      pricat = "FTX+AFG+++"+text085afg+filler085afg+"'";
     }
     else
     if (line.Substring(3,3).Equals("ACB"))
     {      
      string filler085acb = "+DE";
      string text085acb = "";
      if (line.Contains(";"))
      {
       filler085acb = "+"+valneriomain.deg(line.Substring(3),1);
       text085acb = valneriomain.deg(line.Substring (6),0);
      }
      else
      {
       text085acb = line.Substring(6);
      }      
      pricat = "FTX+ACB+++"+text085acb+filler085acb+"'";
     }
     else
     if (line.Substring(3,3).Equals("Z09"))
     {      
      string filler085z09 = "+DE";
      string text085z09 = "";
      if (line.Contains(";"))
      {
       filler085z09 = "+"+valneriomain.deg(line.Substring(3),1);
       text085z09 = valneriomain.deg(line.Substring (6),0);
      }
      else
      {
       text085z09 = line.Substring(6);
      }      
      pricat = "FTX+Z09+++"+text085z09+filler085z09+"'";
      // Z09 also stores a fixed CCI and CAV pair in cci_pi for other code to write.
      valneriomain.cci_pi = "CCI+++DECLARA::9'"
        +"\r\nCAV+CAP::9:CONTAINS'";

     }
     else
     if (line.Substring(3,3).Equals("AEI"))
     {      
      string filler085aei = "+DE";
      string text085aei = "";
      if (line.Contains(";"))
      {
       filler085aei = "+"+valneriomain.deg(line.Substring(3),1);
       text085aei = valneriomain.deg(line.Substring (6),0);
      }
      else
      {
       text085aei = line.Substring(6);
      }
      // countaei rises with every AEI line and numbers them. With countaei at 2 before the line
      // and no ';', the result is FTX+AEI+1+3+text+DE'.
      valneriomain.countaei = valneriomain.countaei + 1;
      pricat = "FTX+AEI+1+"+valneriomain.countaei.ToString()+"+"+text085aei
        +filler085aei+"'";
     }
     else
     {
      // An unknown subcode keeps its three letters as part of the PRD text.
      pricat = "FTX+PRD+++"+line.Substring(3)+"'";
      pricat = "FTX+PRD+++"+line.Substring(3)+"'";
     }
    }
   }

 else if (line.StartsWith("086")) 
   {
    if (valneriomain.prfdaten != null
	  && Array.IndexOf(valneriomain.prfdaten, "0608600") >= 0)
    {
    }
    else
    {
     string ghs086 = "";
     // When swgefahrg is set, a GHS CCI/CAV pair goes in front of this line's output, and the flag
     // is then cleared, so the pair appears once.
     if (valneriomain.swgefahrg)
     {
      ghs086 += "CCI+++GHS::9'";
      ghs086 += "\r\nCAV+:::TRUE'\r\n";
      valneriomain.swgefahrg = false;
     }
     if (line.Contains(";"))
     {
      try
      {
       // With ';', pricatcci builds the segments from fields 0 to 3. With fewer than 3 separators
       // it is rebuilt from fields 0 to 2. If a call throws, the fallback passes only fields 0 and
       // 1.
       pricat = valneriomain.pricatcci(valneriomain.deg(line.Substring (3),0),
        valneriomain.deg(line.Substring (3),1),
        valneriomain.deg(line.Substring (3),2),
        valneriomain.deg(line.Substring (3),3));
      }
      catch (Exception)
      {
       pricat = valneriomain.pricatcci(valneriomain.deg(line.Substring (3),0),
        valneriomain.deg(line.Substring (3),1),"","");
      }		
      if (line.Count(c => c == ';') < 3)
      try
      {
       pricat = valneriomain.pricatcci(valneriomain.deg(line.Substring (3),0),
        valneriomain.deg(line.Substring (3),1),
        valneriomain.deg(line.Substring (3),2),"");
      }
      catch (Exception)
      {
       pricat = valneriomain.pricatcci(valneriomain.deg(line.Substring (3),0),
        valneriomain.deg(line.Substring (3),1),"","");
      }
     }
     else
     if (line.Contains("#"))
     {
      string [] w086 = line.Split(new Char[] {'#'});
      try
      {
       // The '#' form uses the parts after the first and second '#'. An ALLERGEN entry is written
       // only when part 2 is '1'. Otherwise part 1 of '1' gives a CONTAINS CAV, and a non-empty
       // part 2 gives a MEA weight through k2p. The last test is reached only with part 2 empty,
       // so it fires for any other non-empty part 1. Missing parts throw and leave the line empty.
       if (w086[0].Contains("ALLERGEN"))
       {
        if (w086[2].Equals("1"))
        {
         pricat = valneriomain.pricatcci(w086[0].Substring (3),
                   w086[1],
                   w086[2],"");    
        }
       }
       else
       if (w086[1].Equals("1"))
       {
        pricat = "CCI+++"+w086[0].Substring (3)+"::9'"
        +"\r\nCAV+:::CONTAINS'";    
       }
       else
       if (w086[2].Length > 0)
       {
        pricat = "CCI+++"+w086[0].Substring (3)+"::9'"
        +"\r\nMEA+SV++GRM:"+valneriomain.k2p(w086[2])+"'";    
       }
       else
       if (w086[2].Length > 0
          || w086[1].Length > 0
          )
       {
        pricat = valneriomain.pricatcci(w086[0].Substring (3),
                 w086[1],
                 w086[2],"");
       }                
      }
      catch (Exception)
      {
      }
     }
     else
     {
      pricat += "CCI+++"+valneriomain.deg(line.Substring (3),0)+"'";
     }
     // The GHS pair, if any, always goes in front of the result.
     pricat = ghs086 + pricat;
    }
   }

 else if (line.StartsWith("088")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0608800") >= 0)
    {
	}
    else
    {
     if (line.Contains(";"))
     {
      if (! valneriomain.deg(line.Substring(3),0).Equals(""))
      {
       // Commas become dots in both amounts; k2p is not used here.
       pricat = "MOA+124:"+valneriomain.deg(line.Substring(3),0).Replace(',','.')+"'";
      }
      if (! valneriomain.deg(line.Substring(3),1).Equals(""))
      {
       pricat += "MOA+227:"+valneriomain.deg(line.Substring(3),1).Replace(',','.')+"'";
      }
     }
     else
     {
      pricat = "MOA+124:"+line.Substring(3).Replace(',','.')+"'";
     }
    }
   }

 else if (line.StartsWith("089")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0608900") >= 0)
    {
	}
    else
    {
    if (! valneriomain.season.Equals(""))
    {
     pricat = valneriomain.season;
    }

    // A '/' splits off the count after it, which only the ';' form uses. In the '#' form part 1 is
    // the unit and part 2 the price. An empty price returns at once, and a price without '.' or
    // ';' gets '.00'. Example: '089#ST#5' gives PRI+AAB:5.00:CA:LIU:1: followed by mewahl('ST').
    string w089a = "";
    string w089n = "1";
    if (line.Contains("/"))
    {
     string [] w089w = line.Split(new Char[] {'/'});
     w089n = w089w[1]; 
     line = w089w[0];     
    } 

    if (line.Contains("#"))  
    {
     string [] w089 = line.Split(new Char[] {'#'});
     w089a = w089[1];
     line = w089[2];
     if (line.Equals(""))
     {
      return "";
     }
     if (! line.Contains(".") && ! line.Contains(";"))
     {
      line += ".00";
     }
    }
    else
    {
     line = line.Substring(3);
    } 
    if (line.Contains(";"))
    {
     // In the ';' form, fields 0 and 1 are two prices, LIU and PRP. Both share the count from '/'
     // and the unit from field 2.
     pricat = "PRI+AAB:"+valneriomain.deg(line,0).Replace(',','.')+":CA:LIU:"+w089n+":"
        +valneriomain.mewahl(valneriomain.k2p(valneriomain.deg(line,2)))+"'";
     pricat += "\r\nPRI+AAB:"+valneriomain.deg(line,1).Replace(',','.')+":CA:PRP:"+w089n+":"
        +valneriomain.mewahl(valneriomain.k2p(valneriomain.deg(line,2)))+"'";
    }
    else	
    {
     // For a single price the '#' unit wins, then meinh. Without either, no unit is written.
     if (! w089a.Equals(""))
     {
      pricat = "PRI+AAB:"+line.Replace(',','.')+":CA:LIU:1:"
        +valneriomain.mewahl(w089a)+"'";     
     }
     else
     if (! valneriomain.meinh.Equals(""))
     {
      pricat = "PRI+AAB:"+line.Replace(',','.')+":CA:LIU:1:"
        +valneriomain.meinh+"'";     
     }
     else
     {
      pricat = "PRI+AAB:"+line.Replace(',','.')+":CA:LIU'";
     }
    }  
    }
   }

 else if (line.StartsWith("090")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0609000") >= 0)
    {
    }
    else
    {
     // 090 writes the same CUX as 092 but stores nothing.
     pricat = "CUX+2:"+line.Substring(3)+":8'";
    }
   }

 else if (line.StartsWith("091")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0609100") >= 0)
    {
    }
    else
    {
    // The code '0609102' switches 091 to a bare PRI+AAA, using the k2p value of field 0 or of the
    // whole text.
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0609102") >= 0)
    {
     if (line.Contains(";"))
     {
      pricat = pricat + "PRI+AAA:"+valneriomain.k2p(valneriomain.deg(line.Substring(3),0))+"'";
     }
     else
     {
      pricat = pricat + "PRI+AAA:"+valneriomain.k2p(line.Substring(3))+"'";		
     } 	
    } 
    else
    {
     // Otherwise 091 follows the 089 rules without the '#' form and uses the AAK price type.
     string w091n = "1";
     if (line.Contains("/"))
     {
      string [] w091w = line.Split(new Char[] {'/'});
      w091n = w091w[1];
      line = w091w[0];     
     } 
 
     if (line.Contains(";"))
     {
      pricat = "PRI+AAB:"+valneriomain.deg(line.Substring(3),0).Replace(',','.')+":CA:AAK:"+w091n+":"
         +valneriomain.mewahl(valneriomain.k2p(valneriomain.deg(line.Substring(3),2)))+"'";
      if (! valneriomain.deg(line.Substring(3),1).Equals(""))
      {
       pricat += "\r\nPRI+AAA:"+valneriomain.deg(line.Substring(3),1).Replace(',','.')+":CA:AAK:"+w091n+":"
         +valneriomain.mewahl(valneriomain.k2p(valneriomain.deg(line.Substring(3),2)))+"'";
      }               
     }
     else
     {
      if (! valneriomain.meinh.Equals(""))
      {
       pricat = "PRI+AAB:"+line.Substring(3).Replace(',','.')+":CA:AAK:1:"+valneriomain.meinh+"'";
      }
      else
      {
       pricat = "PRI+AAB:"+line.Substring(3).Replace(',','.')+":CA:AAK'";
      }
     }
    }
    }
   }

 else if (line.StartsWith("092")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0609200") >= 0)
    {
    }
    else
    {
     pricat = "CUX+2:"+line.Substring(3)+":8'";
     // seg92_sp keeps the CUX text for 094, which appends it after its PRI.
     valneriomain.seg92_sp = "CUX+2:"+line.Substring(3)+":8'";
    }
   }

 else if (line.StartsWith("093")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0609300") >= 0)
    {
    }
    else
    {
     int cnt093 = line.Count(c => c == ';');
	    string w093a = "";
     string w093n = "1";
     if (line.Contains("/"))
     {
      string [] w093w = line.Split(new Char[] {'/'});
      w093n = w093w[1]; 
      line = w093w[0];     
     } 

     // '/' and '#' are handled as in 089. The '#' form gives a LIU price, while the other forms
     // give SRP and AAL.
     if (line.Contains("#"))  
     {
      string [] w093 = line.Split(new Char[] {'#'});
      w093a = w093[1];
      line = w093[2];
      if (line.Equals(""))
      {
       return "";
      }
      if (! line.Contains(".") && ! line.Contains(";"))
      {
       line += ".00";
      }
     }
     else
     {
      line = line.Substring(3);
     } 
   

     if (line.Contains(";"))
     {
      pricat = "PRI+AAE:"+valneriomain.k2p(valneriomain.deg(line,0))+"::SRP:"+w093n+":"
        +valneriomain.mewahl(valneriomain.k2p(valneriomain.deg(line,2)))+"'";
      pricat += "\r\nPRI+AAB:"+valneriomain.k2p(valneriomain.deg(line,1))+":CA:AAL:"+w093n+":"
        +valneriomain.mewahl(valneriomain.k2p(valneriomain.deg(line,2)))+"'";
     }	
     else
     {
      if (! w093a.Equals(""))
      {
       pricat = "PRI+AAB:"+valneriomain.k2p(line)+":CA:LIU:1:"
          +valneriomain.mewahl(w093a)+"'";
      }
      else
      if (! valneriomain.meinh.Equals(""))
      {
       pricat = "PRI+AAE:"+valneriomain.k2p(line)+"::SRP:1:"
        +valneriomain.meinh+"'";
      }
      else
      {
       pricat = "PRI+AAE:"+valneriomain.k2p(line)+"::SRP'";
      }
     }
    }
   }

 else if (line.StartsWith("094")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0609400") >= 0)
    {}
    else
    {
     string w094n = "1";
     string w094u = "PCE"; 
     // Field 2 may hold 'unit/count'. For example 'KGM/10' makes the count 10 and the unit text
     // KGM before k2p and mewahl. Without '/', count 1 and unit PCE are used.
     if (valneriomain.deg(line.Substring(3),2).Contains("/"))
     {
      string [] w094a = valneriomain.deg(line.Substring(3),2).Split(new Char[] {'/'});
      w094n = w094a[1];
      w094u = w094a[0];
     }
     pricat = "PRI+AAH:"+valneriomain.k2p(valneriomain.deg(line.Substring(3),0))+":::"+w094n+":"
        +valneriomain.mewahl(valneriomain.k2p(w094u))+"'";
     
     // seg92_sp holds whatever the last 092 line stored and is placed right after the PRI.
     pricat +="\r\n"+valneriomain.seg92_sp;

     try
     {
      pricat += "\r\nAPR+++"+valneriomain.aprwahl(valneriomain.deg(line.Substring(3),4))+"'";
     }
     catch (Exception)
     {
     }
     try
     {
      // RNG takes its unit from field 3 and its range from field 1, where a '-' in the k2p result
      // becomes ':'.
      pricat += "\r\nRNG+4+"+valneriomain.mewahl(valneriomain.k2p(valneriomain.deg(line.Substring(3),3)))+":"
       +valneriomain.k2p(valneriomain.deg(line.Substring(3),1)).Replace('-',':')+"'";
     }
     catch (Exception)
     {
     } 
    }
   }

 else if (line.StartsWith("095")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0609500") >= 0)
    {}
    else
    {

     // 095 and 101 share one rule. Two fields give DTM+273 with both dat2jmt results joined and
     // format 718. A single value gives DTM+194 with format 102, and empty text gives nothing.
     if (! line.Substring(3).Equals(""))
     {
      if (line.Contains(";"))
      {
       pricat = "DTM+273:"+valneriomain.dat2jmt(valneriomain.deg(line.Substring(3),0))
        +valneriomain.dat2jmt(valneriomain.deg(line.Substring(3),1))+":718'";
      }
      else
      {
       pricat = "DTM+194:"+valneriomain.dat2jmt(line.Substring(3))+":102'";
      }
     }
    }

   }

 else if (line.StartsWith("096")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0609600") >= 0)
    {
    }
    else
    {
     pricat = "ALC+C++++AEO'";
     // 096 takes the amount from field 1; field 0 is not used.
     pricat += "\r\nMOA+8:"+valneriomain.k2p(valneriomain.deg(line.Substring(3),1))+"'";
    }
   }

 else if (line.StartsWith("097")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0609700") >= 0)
    {
    }
    else
    {
    // A space selects count plus packaging type: field 0 and verpackung of field 1. Otherwise a
    // 13-character value becomes a CT code, the starts MHD, PRI and ZUT give fixed forms, and
    // other text goes through verpackung.
    if (line.Contains(" "))
    {
     pricat = "PAC+"+valneriomain.deg(line.Substring(3),0)
        +"++"+valneriomain.verpackung(valneriomain.deg(line.Substring (3),1))
        +"'";	
    }
    else
    {
     if (line.Substring(3).Equals(""))
     {
     }
     else
     if (line.Substring(3).Length == 13)
     {
      pricat = "PAC+++CT+"+line.Substring(3)+"'";      
     }
     else
     if (line.Substring(3).StartsWith("MHD", StringComparison.Ordinal))
     {
      pricat = "PAC++:31+:::FRESH'";
     }
     else 
     if (line.Substring(3).StartsWith("PRI", StringComparison.Ordinal))
     {
      pricat = "PAC++:53'";
     }
     else 
     if (line.Substring(3).StartsWith("ZUT", StringComparison.Ordinal))
     {
      pricat = "PAC++:54'";
     }
     else
     {
      pricat = "PAC+++" + valneriomain.verpackung(line.Substring(3))+"'";		
     }
    }
    // sw97 records that a 097 line was processed; 098 reads it.
    valneriomain.sw97 = true;	
   }
   }

 else if (line.StartsWith("098")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0609800") >= 0)
    {
    }
    else
    {
    bool sw098 = false;

    if (line.Substring(3).Equals(""))
    {
    }	
    else
    {
     // Without an earlier 097, pricat first gets a bare PAC text and sw97 is set.
     if (! valneriomain.sw97)
     {
      pricat = "PAC+++CT'";
      valneriomain.sw97 = true;	      
     }
     string [] wb098 = line.Split(new Char[] {';'});
     if (line.Contains(";"))
     {
      wb098 = line.Split(new Char[] {';'});
     }
     string wei098;
     int cnt098 = line.Count(c => c == ';');
     
     // Element 0 keeps the prefix. The dimension unit comes from element 3 only with exactly 3
     // separators, else MMT. The weight unit comes from element 6 only with exactly 6, else KGM.
     // wei098p keeps the dimension unit for the AED measure.
     if (cnt098 == 3) 
     {
      wei098 = valneriomain.mewahl(wb098[3]);
     } 
     else
     {
      wei098 = "MMT";
     }
     string wei098p = wei098;
     if (! wb098[0].Substring(3).Equals(""))     
     {
      pricat = "MEA+PD+LN:4+"+wei098+":"+wb098[0].Substring(3)+"'";
      sw098 = true;
     }
     if (cnt098 >= 1 && ! wb098[1].Equals(""))
     {
      pricat += "\r\nMEA+PD+WD:4+"+wei098+":"+wb098[1]+"'";
      sw098 = true;
     }
     if (cnt098 >= 2 && ! wb098[2].Equals(""))
     {
      pricat += "\r\nMEA+PD+HT:4+"+wei098+":"+wb098[2]+"'";
      sw098 = true;
     }
     if (cnt098 == 6) 
     {
      wei098 = valneriomain.mewahl(wb098[6]);
     } 
     else
     {
      wei098 = "KGM";
     }
     if (cnt098 >= 4 && ! wb098[4].Equals(""))
     {
      // sw098 tells whether a dimension was written, so the first weight part starts on a new line
      // only then.
      if (sw098)
      {
       pricat += "\r\nMEA+PD+AAC+"+wei098+":"
        +valneriomain.k2p(wb098[4])+"'";
      }
      else
      {
       pricat += "MEA+PD+AAC+"+wei098+":"
                 +valneriomain.k2p(wb098[4])+"'";       
      }
     }
     if (cnt098 >= 5 && ! wb098[5].Equals(""))
     {
      pricat += "\r\nMEA+PD+AAD+"+wei098+":"
       +valneriomain.k2p(wb098[5])+"'";
     }
     if (cnt098 >= 7 && ! wb098[7].Equals(""))
     {
      pricat += "\r\nMEA+AED++"+wei098p+":"
       +valneriomain.k2p(wb098[7])+"'";
     }
     if (cnt098 >= 8 && ! wb098[8].Equals(""))
     {
      pricat += "\r\nMEA+AEB++PCE:"
       +valneriomain.k2p(wb098[8])+"'";
     }
     if (cnt098 >= 9 && ! wb098[9].Equals(""))
     {
      pricat += "\r\nMEA+CT+LAY+PCE:"+valneriomain.k2p(wb098[9])+"'";
     }
     if (cnt098 >= 10 && ! wb098[10].Equals(""))
     {
      pricat += "\r\nMEA+CT+NPL+PCE:"+valneriomain.k2p(wb098[10])+"'";
     }
    }
   }
   }

 else if (line.StartsWith("099")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0609900") >= 0  )
    {
    }
    else
    {
     pricat = "HAN+"+valneriomain.deg(line.Substring(3),0)+"::9:"
              +valneriomain.deg(line.Substring(3),1)+"'";
    }
   }

 else if (line.StartsWith("100")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0610000") >= 0)
    {
    }
    else
    {
     pricat = "PAT+1++5:3:D:"+line.Substring(3)+"'";
    }
   }

 else if (line.StartsWith("101")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0610100") >= 0)
    {
    }
    else
    {
     if (! line.Substring(3).Equals(""))
     {
      if (line.Contains(";"))
      {
       pricat = "DTM+273:"+valneriomain.dat2jmt(valneriomain.deg(line.Substring(3),0))
        +valneriomain.dat2jmt(valneriomain.deg(line.Substring(3),1))+":718'";
      }
      else
      {
       pricat = "DTM+194:"+valneriomain.dat2jmt(line.Substring(3))+":102'";
      }
     }
    }
   }

 else if (line.StartsWith("102")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0610200") >= 0)
    {
    }
    else
    {
    if (! line.Substring(3).Equals(""))
    {
     pricat = "PCD+7:"+valneriomain.k2p(line.Substring(3))+"'";
    }
    }
   }

 else if (line.StartsWith("103")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0610300") >= 0)
    {
    }
    else
    {
    if (line.Contains(";"))
    {
     if (! valneriomain.deg(line.Substring(3),0).Equals(""))
     {
      pricat = "MOA+23:"+valneriomain.k2p(valneriomain.deg(line.Substring(3),0))+"'";
     }
    }
    else
    {
      pricat = "MOA+23:"+valneriomain.k2p(line.Substring(3))+"'";
    }
    }
   }

 else if (line.StartsWith("104") 
     || line.StartsWith("<p104")
    )
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0610400") >= 0)
    {
    }
    else
    {
    string wa104;
    // A text of exactly 13 characters gets '9' as code list, anything else 'ZZZ'. The length
    // covers the whole text, so in the ';' form it includes the name.
    if (line.Substring (3).Length == 13)
    {
     wa104 = "9";
    }
    else
    {
     wa104 = "ZZZ";
    }
    if (line.Contains (";"))
    {
     pricat = "NAD+MF+"+valneriomain.deg(line.Substring(3),0)+"::"
        + wa104+"++"+valneriomain.deg(line.Substring(3),1)+"'";
    }
    else
    {
     pricat = "NAD+MF+"+line.Substring(3)+"::"+wa104+"'";
    }
    }
   }

 else if (line.StartsWith("105")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0610500") >= 0)
    {
    }
    else
    {
    string wa105;
    if (line.Substring(3).Length == 13)
    {
     wa105 = "9";
    }
    else
    {
     wa105 = "ZZZ";
    }
    // 105 has no ';' form. It writes a buyer NAD with the same length rule as 104.
    pricat = "NAD+BY+"+line.Substring(3)+"::"+wa105+"'";
    }
   }

 else if (line.StartsWith("106")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0610600") >= 0)
    {
    }
    else
    {
     string wa106;
     string wa106d = "";

     if (line.Substring(3).Length == 13)
     {
      wa106= "9";
     }
     else
     {
      wa106 = "ZZZ";
     }

     // A non-empty field 1 is added as a further component of the party code.
     if (! valneriomain.deg(line.Substring(3),1).Equals(""))
     {
      wa106d = "::"+valneriomain.deg(line.Substring(3),1);
     }
     pricat = "NAD+DES+"+valneriomain.deg(line.Substring(3),0)+"::"
             + wa106+wa106d+"'";
    }
   }

 else if (line.StartsWith("107")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0610700") >= 0)
    {
    }
    else
    {
     pricat = "NAD+MP+++"+line.Substring(3)+"'";
    }
   }


 else if (line.StartsWith("118")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0611800") >= 0)
    {
    }
    else
    {
     string w118a = "";
     string w118b = "";
     string w118c = "";
     string w118d = "";
     string w118e = "";
     string w118f = "";
     string w118g = "";
     string w118h = "";
     string w118i = "";
     string w118j = "";
     string w118k = "";
     string w118l = "";
     string w118m = "";
     string w118n = "";
     string w118o = "";
     string w118p = "";
     string w118q = "";
     string w118r = "";
     string w118s = "";
     string w118t = "";
     string [] w118 = line.Split(new Char[] {';'});
     if (line.Contains(";"))
     {
      w118 = line.Split(new Char[] {';'});
     }

     // Each of the twenty fields is read in its own try and stays empty when reading throws, so
     // the DGS always has its full layout. Field 6 goes through mewahl.
     try
     {
      w118a = valneriomain.deg(line.Substring(3),0);
     }
     catch (Exception)
     {
     }
     try
     {
      w118b = valneriomain.deg(line.Substring(3),1);
     }
     catch (Exception)
     {
     }
     try
     {
      w118c = valneriomain.deg(line.Substring(3),2);
     }
     catch (Exception)
     {
     }
     try
     {
      w118d = valneriomain.deg(line.Substring(3),3);
     }
     catch (Exception)
     {
     }
     try
     {
      w118e = valneriomain.deg(line.Substring(3),4);
     }
     catch (Exception)
     {
     }
     try
     {
      w118f = valneriomain.deg(line.Substring(3),5);
     }
     catch (Exception)
     {
     }
     try
     {
      w118g = valneriomain.mewahl(valneriomain.deg(line.Substring(3),6));
     }
     catch (Exception)
     {
     }
     try
     {
      w118h = valneriomain.deg(line.Substring(3),7);
     }
     catch (Exception)
     {
     }
     try
     {
      w118i = valneriomain.deg(line.Substring(3),8);
     }
     catch (Exception)
     {
     }
     try
     {
      w118j = valneriomain.deg(line.Substring(3),9);
     }
     catch (Exception)
     {
     }
     try
     {
      w118k = valneriomain.deg(line.Substring(3),10);
     }
     catch (Exception)
     {
     }
     try
     {
      w118l = valneriomain.deg(line.Substring(3),11);
     }
     catch (Exception)
     {
     }
     try
     {
      w118m = valneriomain.deg(line.Substring(3),12);
     }
     catch (Exception)
     {
     }
     try
     {
      w118n = valneriomain.deg(line.Substring(3),13);
     }
     catch (Exception)
     {
     }
     try
     {
      w118o = valneriomain.deg(line.Substring(3),14);
     }
     catch (Exception)
     {
     }

     try
     {
      w118p = valneriomain.deg(line.Substring(3),15);
     }
     catch (Exception)
     {
     }
    
     try
     {
      w118q = valneriomain.deg(line.Substring(3),16);
     }
     catch (Exception)
     {
     }

     try
     {
      w118r = valneriomain.deg(line.Substring(3),17);
     }
     catch (Exception)
     {
     }

     try
     {
      w118s = valneriomain.deg(line.Substring(3),18);
     }
     catch (Exception)
     {
     }

     try
     {
      w118t = valneriomain.deg(line.Substring(3),19);
     }
     catch (Exception)
     {}

     // Fields 0 to 2 form the first element, then come 3:4, 5:6, 7, 8, 9:10:11 and 12:13:14, and
     // fields 15 to 19 follow as single elements.
     pricat = "DGS+ADR+"+w118a+":"+w118b+":"+w118c
      +"+"+w118d+":"+w118e
      +"+"+w118f+":"+w118g
      +"+"+w118h
      +"+"+w118i
      +"+"+w118j+":"+w118k+":"+w118l
      +"+"+w118m+":"+w118n+":"+w118o
      +"+"+w118p
      +"+"+w118q
      +"+"+w118r
      +"+"+w118s
      +"+"+w118t+"'";
    }
   }

 else if (line.StartsWith("119")) 
   {
    if (valneriomain.prfdaten != null
	&& Array.IndexOf(valneriomain.prfdaten, "0611900") >= 0)
    {
    }
    else
    {
     string ein119 = "";
     string zol119 = "";
     // With ';' or a space, field 0 is the quantity and field 1 the unit. Otherwise the whole text
     // is the quantity with unit KG. The quantity goes through k2p and the unit through mewahl.
     if (line.Contains(";") 
          || line.Contains(" "))
     {
      ein119 = valneriomain.deg(line.Substring(3),1);
      zol119 = valneriomain.deg(line.Substring(3),0);
     }
     else
     {
      ein119 = "KG";
      zol119 = line.Substring(3);
     }
     pricat = "QTY+23:"+valneriomain.k2p(zol119)+":"+valneriomain.mewahl(ein119)+"'";
    }
   }

 else if (line.StartsWith("120")) 
   {
    if (valneriomain.prfdaten != null
	  && Array.IndexOf(valneriomain.prfdaten, "0612000") >= 0)
    {
    }
    else
    {	
     pricat = "FTX+AAD+++"+line.Substring(3)+"'";
    }
   }

 else if (line.StartsWith("121")) 
   {
    if (valneriomain.prfdaten != null
	  && Array.IndexOf(valneriomain.prfdaten, "0612100") >= 0)
    {
    }
    else
    {	
     // 121 writes a fixed text; the rest of the line is not used.
     pricat = "FTX+ADW+++LQ'";
    }
   }

 else if (line.StartsWith("122")) 
   {
    if (valneriomain.prfdaten != null
	  && Array.IndexOf(valneriomain.prfdaten, "0612200") >= 0)
    {
    }
    else
    {
     // 122 to 125 share one form. With ';', field 1 becomes the language element and field 0 the
     // text; without it, '+DE' is used and the whole rest of the line is the text.
     string r122fil = "+DE";
     string r122txt = "";
     if (line.Contains(";"))
     {
      r122fil = "+"+valneriomain.deg(line.Substring (3),1);
      r122txt = valneriomain.deg(line.Substring (3),0);
     }
     else
     {
      r122txt = line.Substring(3);
     }
     pricat = "FTX+AAD+++"+r122txt+r122fil+"'";     
    }
   }

 else if (line.StartsWith("123")) 
   {
    if (valneriomain.prfdaten != null
	  && Array.IndexOf(valneriomain.prfdaten, "0612300") >= 0)
    {
    }
    else
    {
     string r123fil = "+DE";
     string r123txt = "";
     if (line.Contains(";"))
     {
      r123fil = "+"+valneriomain.deg(line.Substring (3),1);
      r123txt = valneriomain.deg(line.Substring (3),0);
     }
     else
     {
      r123txt = line.Substring(3);
     }
     pricat = "FTX+HAZ+++"+r123txt+r123fil+"'";     
    }
   }
	 
 else if (line.StartsWith("124")) 
   {
    if (valneriomain.prfdaten != null
	  && Array.IndexOf(valneriomain.prfdaten, "0612400") >= 0)
    {
    }
    else
    {
     string r124fil = "+DE";
     string r124txt = "";
     if (line.Contains(";"))
     {
      r124fil = "+"+valneriomain.deg(line.Substring (3),1);
      r124txt = valneriomain.deg(line.Substring (3),0);
     }
     else
     {
      r124txt = line.Substring(3);
     }
     pricat = "FTX+SAF+++"+r124txt+r124fil+"'";     
    }
   }

 else if (line.StartsWith("125")) 
   {
    if (valneriomain.prfdaten != null
	  && Array.IndexOf(valneriomain.prfdaten, "0612500") >= 0)
    {
    }
    else
    {
     string r125fil = "+DE";
     string r125txt = "";
     if (line.Contains(";"))
     {
      r125fil = "+"+valneriomain.deg(line.Substring (3),1);
      r125txt = valneriomain.deg(line.Substring (3),0);
     }
     else
     {
      r125txt = line.Substring(3);
     }
     pricat = "FTX+OSI+++"+r125txt+r125fil+"'";     
    }
   }

 else if (line.StartsWith("138")) 
   {
    if (valneriomain.prfdaten != null
	  && Array.IndexOf(valneriomain.prfdaten, "0613800") >= 0)
    {
    }
    else
    {
     // 138 and 140 produce the same HYN segment, and 139 and 141 the same QTY, whose amount is
     // copied without k2p.
     pricat = "HYN+2+2++"+line.Substring(3)+":SRV'";
    }
   }

 else if (line.StartsWith("139")) 
   {
    if (valneriomain.prfdaten != null
	  && Array.IndexOf(valneriomain.prfdaten, "0613900") >= 0)
    {
    }
    else
    {
     pricat = "QTY+45E:"+line.Substring(3)+"'";     
    }
   }

 else if (line.StartsWith("140")) 
   {
    if (valneriomain.prfdaten != null
	  && Array.IndexOf(valneriomain.prfdaten, "0614000") >= 0)
    {
    }
    else
    {
     pricat = "HYN+2+2++"+line.Substring(3)+":SRV'";
    }
   }

 else if (line.StartsWith("141")) 
   {
    if (valneriomain.prfdaten != null
	  && Array.IndexOf(valneriomain.prfdaten, "0614100") >= 0)
    {
    }
    else
    {
	     pricat = "QTY+45E:"+line.Substring(3)+"'";     
    }
   }

 // The result is empty when the prefix is unknown, when prfdaten switches it off, when it is
 // listed with an empty body, or when the branch only stores state on valneriomain.
 return pricat;
}
    }
}
