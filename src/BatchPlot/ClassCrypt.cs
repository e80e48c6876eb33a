/*
 * Checks a license file in the assembly's folder and returns whether it is valid. For a full
 * license it records the licensed company, and for a demo license it records the date range, in
 * public fields. The file is split into at least four parts. Part 3 is a base64, UTF-16 XML DSA
 * public key, part 2 is the signed content and part 1 is its signature. Content is examined only
 * after the signature verifies. A failure at any stage writes a message to the active editor and
 * returns false.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using System.Windows.Forms;

using System.Security.Cryptography;
using System.Data;

using System.Text;

using Microsoft.VisualBasic;

using AdskApp = Autodesk.AutoCAD.ApplicationServices;

namespace BatchPlot
{
public class ClassCrypt
    {
        public string sLicensedCompany;
        public DateTime dDemoDate1;
        public DateTime dDemoDate2;


        public bool Registered()
        {

            // This line sits outside every try block, so the method needs an active document.
            Editor ed = AdskApp.Application.DocumentManager.MdiActiveDocument.Editor;

            // Basic storage containers that we ll be working with:
            byte[] ByteSignature;
            string FileData, DataRaw;
            byte[] DataEncoded;
            StreamReader sr;

            // Open the authentication license file
            try
            {
                string DllPath = Path.GetDirectoryName
                                 (System.Reflection.Assembly
                                 .GetExecutingAssembly().Location);

                // The file name is joined to the directory by plain concatenation, not
                // Path.Combine, so the name must carry its own leading separator.
                sr = File.OpenText(DllPath + ProtectedStrings.LicenseFileName()
                               );
            }
            catch
            {
                ed.WriteMessage(ProtectedStrings.LicenseFileOpenError());
                return false;
            }

            // Read the file data:
            try
            {
                FileData = sr.ReadToEnd();
                sr.Close();
                sr.Dispose();
            }
            catch (System.Exception ex)
            {
                ed.WriteMessage(ProtectedStrings.LicenseFileReadError() + ex.Message);
                return false;
            }

            try
            {
                // Three splits are tried in turn, each only if the previous one gave fewer than
                // four parts: the separator pattern, then '\n', then '\r'. For example, five
                // newline-separated lines with no separator give one part, then five; parts 1 to 3
                // are used and part 0 is ignored.
                string[] sReg = Regex.Split
                                (FileData, ProtectedStrings.LicenseSeparator());
   
                if (sReg.Length < 4)
                {
                    sReg = FileData.Split('\n');
                }

                if (sReg.Length < 4)
                {
                    sReg = FileData.Split('\r');
                }

                // VerifyData takes the data first and the signature second. So part 2 is the
                // signed content that DataRaw is read from, and part 1 is its signature.
                DataEncoded = Convert.FromBase64String(sReg[1]);

                string sPK = Encoding.Unicode.GetString(
                Convert.FromBase64String(sReg[3]));

                DSACryptoServiceProvider DSA = new DSACryptoServiceProvider();
                DSA.FromXmlString(sPK);

                ByteSignature = Convert.FromBase64String(sReg[2]);
                DataRaw = Encoding.Unicode.GetString(ByteSignature);

                //Verify the signature of the registration data
                if (!DSA.VerifyData(ByteSignature, DataEncoded))
                {
                    ed.WriteMessage(ProtectedStrings.LicenseSignatureInvalid());
                    return false;
                }

                //Check company name for A type license

                if (DataRaw.Substring(0, 3) == ProtectedStrings.FullLicensePrefix())
                {
                    sLicensedCompany = DataRaw.Split(';')[1];
                    //Check expiration date
                    if (DataRaw.Split(';')[2] == ProtectedStrings.LicenseCheckValue())
                        return true;
                    else
                        return false;

                }

                //Check for validity of demo license

                string[] a = Regex.Split(DataRaw, ProtectedStrings.LicenseSeparator());

                // Both dates are parsed with the current culture. The end date parses to midnight,
                // so AddDays(1) makes the whole end day count as valid.
                dDemoDate1 = DateTime.Parse(a[0]);

                dDemoDate2 = DateTime.Parse(a[1]);

                if (DateTime.Now >= dDemoDate1 & DateTime.Now < dDemoDate2.AddDays(1))
                {
                    if (a[2] == ProtectedStrings.LicenseCheckValue())
                        return true;
                    else
                        return false;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                ed.WriteMessage(ProtectedStrings.LicenseError() + ex.Message);
                return false;
            }
        }

    }
}
