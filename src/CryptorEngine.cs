using System;
using System.Configuration;
using System.Text;
using System.Security.Cryptography;
using System.Data;
using VALDERO.DataObjects;
using VALDERO.General;
using VALDERO.BusinessObjects;
using System.Management;

namespace VALDERO {
    /// <summary>
    /// Provides functionality to encrypt and decrypt strings
    /// </summary>
    class CryptorEngine {
        /// <summary>
        /// Every stored registration key embeds this value right after a 10-character package name.
        /// </summary>
        private const string VALIDATION_CODE = "xygl987hnKKKLLjGhyY78HH";
        private bool validRegistration;
        private bool ValidTrial;
        private bool EnterRegCode;
        public string Package;
        /// <summary>
        /// Encrypt a string using dual encryption method. Return a encrypted cipher Text
        /// </summary>
        /// <param name="toEncrypt">string to be encrypted</param>
        /// <param name="useHashing">use hashing? send to for extra secirity</param>
        /// <returns></returns>
        public static string Encrypt(string toEncrypt, bool useHashing) {
            byte[] keyArray;
            // The key comes from the SecurityKey app setting. With hashing, the key is the 16-byte
            // MD5 of that setting. Without hashing, the setting's UTF-8 bytes must be a valid
            // TripleDES key length (16 or 24), or setting Key throws.
            byte[] toEncryptArray = System.Text.UTF8Encoding.UTF8.GetBytes(toEncrypt);

            System.Configuration.AppSettingsReader settingsReader = new AppSettingsReader();
            // Get the key from config file
            string key = (string)settingsReader.GetValue("SecurityKey", typeof(String));

            //If hashing use get hashcode regards to your key
            if (useHashing) {
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                //Always release the resources and flush data
                // of the Cryptographic service provide. Best Practice
                hashmd5.Clear();
            } else
                keyArray = UTF8Encoding.UTF8.GetBytes(key);

            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            //set the secret key for the tripleDES algorithm
            tdes.Key = keyArray;
            //mode of operation. there are other 4 modes.
            //We choose ECB(Electronic code Book)
            tdes.Mode = CipherMode.ECB;
            //padding mode(if any extra byte added)
            tdes.Padding = PaddingMode.PKCS7;

            // ECB with PKCS7 pads the input to a multiple of 8 bytes. For example, 10 ASCII
            // characters become 16 bytes and then 24 Base64 characters. Equal input under the same
            // key always gives equal output.
            ICryptoTransform cTransform = tdes.CreateEncryptor();
            //transform the specified region of bytes array to resultArray
            byte[] resultArray =
              cTransform.TransformFinalBlock(toEncryptArray, 0,
              toEncryptArray.Length);
            //Release resources held by TripleDes Encryptor
            tdes.Clear();
            //Return the encrypted data into unreadable string format
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        /// <summary>
        /// DeCrypt a string using dual encryption method. Return a DeCrypted clear string
        /// </summary>
        /// <param name="cipherString">encrypted string</param>
        /// <param name="useHashing">Did you use hashing to encrypt this data? pass true is yes</param>
        /// <returns></returns>
        public static string Decrypt(string cipherString, bool useHashing) {
            // useHashing must match the value used when encrypting. Text that is not Base64 throws
            // FormatException, and a wrong key usually fails on the padding.
            byte[] keyArray;
            byte[] toEncryptArray = Convert.FromBase64String(cipherString);

            System.Configuration.AppSettingsReader settingsReader = new AppSettingsReader();
            //Get your key from config file to open the lock!
            string key = (string)settingsReader.GetValue("SecurityKey", typeof(String));

            if (useHashing) {
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                hashmd5.Clear();
            } else
                keyArray = UTF8Encoding.UTF8.GetBytes(key);

            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = tdes.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            return System.Text.UTF8Encoding.UTF8.GetString(resultArray);
        }

        /// <summary>
        /// Code to check for valid registration
        /// </summary>
        /// <returns></returns>
        public bool checkRegistration() {
            // The stored key layout is the package name padded with '#' to 10 characters, then the
            // 23-character validation code, then the processor id. For example, "Server####" +
            // code + id gives 33 + id length characters.
            string strComputerId = ComputerId();
            string strPackageType = "";
            string strValidation = "";
            string strAuthenticationKey = getAuthenticalionkey();
            string strCheckKey;
            // check for a key. If none, go to exial registration with registration code
            if (strAuthenticationKey == "") {
                // With no stored key, the user registers. A Trial gets no key written, so the
                // prompt returns on the next check.
                if (getRegistrationCode()) {	// Package is Trial or Server or Client
                    if (Package != "Trial") {
                        strCheckKey = Package + VALIDATION_CODE + strComputerId;
                        saveAuthenticalionkey(Encrypt(strCheckKey, true));
                    }
                    return true;
                } else {      	// trial expired
                    return false;
                }
            }
            // A key is found. Decrypt it and check it out.
            strValidation = Decrypt(strAuthenticationKey, true);
            int len = strValidation.Length;
            string strKey = strValidation.Substring(0, Math.Min(strValidation.Length, 33));
            // A key that starts directly with the validation code is saved again with a package
            // prefix in front.
            if (VALIDATION_CODE == strValidation.Substring(0, Math.Min(strValidation.Length, 23))) {
                strPackageType = "VALDERO######";
                string strNewKey = strPackageType + strKey + strComputerId;
                saveAuthenticalionkey(Encrypt(strNewKey, true));
                strKey = strPackageType + strKey;
            }
            string strOldId;
            if (len > 33) {
                // Characters 10 to 32 hold the code and everything from 33 on holds the processor
                // id. A key of 33 characters or fewer has no id and fails the check below.
                strKey = strValidation.Substring(10, Math.Min(strValidation.Length, 23));
                strOldId = strValidation.Substring(33, len - 33);
                strPackageType = strValidation.Substring(0, 10);
            } else {
                strOldId = "";
            }
            // Both the embedded code and this machine's processor id must match. The '#' padding
            // is stripped before the package is published.
            if (strOldId == strComputerId && strKey == VALIDATION_CODE) {
                AFIcontrol VALDERO = AFIcontrol.Instance;
                strPackageType = strPackageType.Replace("#", "");
                VALDERO.Package = strPackageType;
                return true;
            } else {        // Registration is expired. Go get registration code
                if (getRegistrationCode()) {        // Package is Trial or Server or Client
                    AFIcontrol VALDERO = AFIcontrol.Instance;
                    strPackageType = strPackageType.Replace("#", "");
                    VALDERO.Package = strPackageType;
                    return true;
                } else {      	// trial expired
                    return false;
                }
            }
        }
        public void updateRegistration(bool valid) {
        }

        /// <summary>
        /// The processorID of every processor, joined in the order WMI returns them. The result is
        /// empty if none report an id.
        /// </summary>
        private string ComputerId() {
            string strCPUId = "";
            ManagementClass mcpu = new ManagementClass("win32_processor");
            ManagementObjectCollection moccpu = mcpu.GetInstances();
            foreach (ManagementObject mocCPU in moccpu) {
                //  cpu info
                strCPUId += Convert.ToString(mocCPU["processorID"]);
            }
            return strCPUId;
        }

        /// <summary>
        /// Empty when tblControl has no row with SYS_ID 0.
        /// </summary>
        private string getAuthenticalionkey() {
            string strAuthenticationKey = "";
            string strSQL = "Select SYS_REG_CODE from tblControl WHERE SYS_ID = 0";
            AFIdbase mydb = VALDEROLibrary.dataBase();
            DataTable dtbl = new DataTable();

            dtbl = mydb.VALDERODataTable(strSQL);
            if (dtbl.Rows.Count > 0) {
                strAuthenticationKey = VALDEROLibrary.StringNullVal(dtbl.Rows[0]["SYS_REG_CODE"]).ToString();
            }
            return strAuthenticationKey;
        }

        /// <summary>
        /// Base64 output contains no single quotes, so the key needs no quote doubling.
        /// </summary>
        private void saveAuthenticalionkey(string AuthenticationKey) {
            string strSQL = "UPDATE tblControl SET SYS_REG_CODE = '" + AuthenticationKey + "' WHERE SYS_ID = 0";
            DataTable dtbl = new DataTable();

            dtbl = VALDEROLibrary.dataBase().VALDERODataTable(strSQL);
        }

        private bool getRegistrationCode() {
            // Package is set to "Trial" before the form is shown so the handlers can change it.
            // Any path that does not return here falls through to the plain registration form.
            if (TrialStarted()) {
                Package = "Trial";
                frmTrial frm = new frmTrial();
                frm.DataAvailable += f_TrialData;
                frm.ShowDialog();
                if (Package == "Trial") {
                    if (EnterRegCode) {
                        frmRegistration frmR = new frmRegistration("Yes");
                        frmR.DataAvailable += f_DataAvailable;
                        frmR.ShowDialog();
                        return validRegistration;
                    } else if (ValidTrial) {
                        return true;
                    }
                }
            }
            frmRegistration myfrm = new frmRegistration();
            myfrm.DataAvailable += f_DataAvailable;
            myfrm.ShowDialog();
            return validRegistration;
        }

        private void f_TrialData(object sender, EventArgs e) {
            frmTrial mydata = sender as frmTrial;
            if (mydata != null) {
                ValidTrial = mydata.ValidTrial;
                EnterRegCode = mydata.EnterRegCode;
            }
        }

        /// <summary>
        /// Runs when the registration form raises DataAvailable. Package is padded with '#' to 10
        /// characters ("Server" becomes "Server####") so checkRegistration can read the
        /// 10-character prefix.
        /// </summary>
        private void f_DataAvailable(object sender, EventArgs e) {
            frmRegistration mydata = sender as frmRegistration;
            if (mydata != null) {
                validRegistration = mydata.ValidRegistration;
                if (validRegistration) {
                    Package = mydata.Package;
                    string strComputerId = mydata.ComputerId;

                    // Now save a key for this computer ID using the encryption with Salt
                    Package = Package.PadRight(10, '#');
                    string strCheckKey = Encrypt(Package + VALIDATION_CODE + strComputerId, true);
                    string strSQL = "UPDATE tblControl SET SYS_REG_CODE = '" + strCheckKey + "' WHERE SYS_ID = 0";
                    AFIdbase mydb = VALDEROLibrary.dataBase();
                    DataTable dtbl = new DataTable();
                    dtbl = mydb.VALDERODataTable(strSQL);
                }
            }
        }

        /// <summary>
        /// The trial counts as started only when the company 1 row in tblFastchq has REF_NO "1077".
        /// With no such row it returns false.
        /// </summary>
        public bool TrialStarted() {
            string strSQL = "SELECT * FROM tblFastchq WHERE COMPANY_ID = 1";
            DataTable dtbl = new DataTable();
            AFIdbase mydb = VALDEROLibrary.dataBase();
            dtbl = new DataTable();
            dtbl = mydb.VALDERODataTable(strSQL);
            if (dtbl.Rows.Count > 0) {
                if (VALDEROLibrary.StringNullVal(dtbl.Rows[0]["REF_NO"].ToString()) == "1077") {
                    return true;
                } else {
                    return false;
                }
            } else {
                return false;
            }
        }
    }
}
