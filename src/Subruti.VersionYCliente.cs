/*
 * Collects diagnostic and licensing details about the running installation. ClienteAlvevik derives
 * a three-character client code from a DBF table and stores it in ClassParametros.ClienteAlvevik.
 * Estad and ClienteActivo look that code up in the table returned by ClieAlvevik, so
 * ClienteAlvevik has to run first or they use whatever code was stored earlier. Estad builds a
 * text of machine, user, network and client details and mails it only when SiInternet gets a ping
 * reply.
 */
using System;
using System.Linq;
using System.Text;

namespace Sistema_de_Control_de_Bancos {
    public partial class Subruti {
        public string VersionBrarilia() {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();

            string file = assembly.Location;
            StringBuilder sConfiguracion = new StringBuilder(
            System.Diagnostics.FileVersionInfo.GetVersionInfo(file).FileMajorPart.ToString());

            sConfiguracion.Append("-" +
                System.Diagnostics.FileVersionInfo.GetVersionInfo(file).FileMinorPart.ToString());
            sConfiguracion.Append("-" +
                System.Diagnostics.FileVersionInfo.GetVersionInfo(file).FileBuildPart.ToString());
            sConfiguracion.Append("-" +
                System.Diagnostics.FileVersionInfo.GetVersionInfo(file).FilePrivatePart.ToString());
            sConfiguracion.Append("-" + System.IO.Path.GetFileName(file));
            sConfiguracion.Append("-" +
               System.Diagnostics.FileVersionInfo.GetVersionInfo(file).FileVersion);
            return sConfiguracion.ToString();
        }

        public void Estad() {
            System.Data.DataTable dt = ClieAlvevik();
            StringBuilder sCuerpo = new StringBuilder(
                "Equipo: "
                + System.Environment.MachineName + " - ");

            sCuerpo.Append("Dominio: " +
                System.Windows.Forms.SystemInformation.UserDomainName + " - ");

            sCuerpo.Append("nombre usuario: " +
                System.Windows.Forms.SystemInformation.UserName + " - ");

            sCuerpo.Append("Windows : " + SeVersion() + " - ");
            System.Net.IPAddress[] addresslist = System.Net.Dns.GetHostAddresses(
                System.Net.Dns.GetHostName());

            foreach (System.Net.IPAddress theaddress in addresslist) {
                sCuerpo.Append(theaddress.ToString() + "-");
            }

            sCuerpo.Append("Cliente: " + ClassParametros.ClienteAlvevik + " - ");
            // The code goes into the filter without quotes, so how it matches depends on the type
            // of the COD column; only the first matching row is used.
            System.Data.DataRow[] foundRows = dt.Select("COD=" + ClassParametros.ClienteAlvevik);
            if (foundRows.Length > 0) {
                sCuerpo.Append(foundRows[0]["RS"].ToString() + " - ");
                sCuerpo.Append(foundRows[0]["FO"].ToString() + " - ");
                // The OK column alone decides whether the text says COMERCIAL or DEMO.
                if (Convert.ToBoolean(foundRows[0]["OK"])) {
                    sCuerpo.Append("COMERCIAL ");
                }
                else {
                    sCuerpo.Append("DEMO");
                }
                sCuerpo.Append(" - " + foundRows[0]["COMPRO"].ToString().Trim());
                // Backslashes in the data folder path become underscores.
                sCuerpo.Append(" -" + ClassParametros.CarpetaDatos.Replace("\\", "_"));
            }

            System.IO.FileInfo fil = new System.IO.FileInfo(ClassParametros.CarpetaDatos + "\\ALVEVIK.EXE");
            if (fil.Exists) {
                // Dashes and slashes are stripped from the culture-dependent short date of
                // ALVEVIK.EXE, so dd/mm/yyyy becomes ddmmyyyy before the fixed suffix is appended.
                sCuerpo.Append(" OFRD: " + fil.LastWriteTime.ToShortDateString().Replace("-", "").Replace("/", "") + "412");
            }

            System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
            System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
            System.Net.NetworkCredential credenciales = new System.Net.NetworkCredential();
            mail.Body = sCuerpo.ToString();
            mail.Subject = "Cliente: " + ClassParametros.ClienteAlvevik + " Equipo: " + System.Environment.MachineName;
            // The body uses " - " separators rather than markup, so it renders as a single line.
            mail.IsBodyHtml = true;

            mail.To.Add("estadisticas@proveedor.example");

            mail.From = new System.Net.Mail.MailAddress("clientes@proveedor.example");
            // The SMTP password is read from the SMTP_PASSWORD environment variable; if that
            // variable is unset the credential has a null password.
            smtp.Credentials = new System.Net.NetworkCredential("clientes@proveedor.example", Environment.GetEnvironmentVariable("SMTP_PASSWORD"));
            smtp.Host = "smtp.proveedor.example";

            // A send failure is not rethrown; only its message is kept in ClassParametros.Mensaje.
            if (SiInternet()) {
                try {
                    smtp.Send(mail);
                }
                catch (Exception ex) {
                    ClassParametros.Mensaje = ex.Message;
                }
            }
        }

        /// <summary>
        /// Returns true only if a ping to a fixed public host answers with Success within 1000 ms;
        /// any exception counts as no connection.
        /// </summary>
        public bool SiInternet() {
            bool bConexion = false;
            System.Net.NetworkInformation.Ping pinger =
                new System.Net.NetworkInformation.Ping();

            try {
                System.Net.NetworkInformation.PingReply pingStatus =
                         pinger.Send("www.google.com", 1000);
                if (pingStatus.Status ==
                   System.Net.NetworkInformation.IPStatus.Success) {
                    bConexion = true;
                }
            }
            catch {
            }

            return bConexion;
        }

        /// <summary>
        /// Builds the code from zero-based characters 5, 8 and 2 of MAEPUSU in the second row, e.g.
        /// "ABCDEFGHIJ" gives "FIC". Without MAEP_10.DBF, or with fewer than two rows, the code is
        /// "000". MAEPUSU must have at least nine characters or Substring throws.
        /// </summary>
        public void ClienteAlvevik(string CarpetaDatos) {
            StringBuilder sNumero = new StringBuilder();
            Subruti oSubruti = new Subruti();

            if (System.IO.File.Exists(CarpetaDatos + "\\MAEP_10.DBF")) {
                oSubruti.ConexionOdbc(CarpetaDatos);
                System.Data.Odbc.OdbcDataAdapter oodap = new System.Data.Odbc.OdbcDataAdapter(
                    "SELECT * FROM MAEP_10",
                    ClassParametros.ConexionOdbcDbf);
                System.Data.DataTable dt = new System.Data.DataTable();
                oodap.Fill(dt);
                if (dt.Rows.Count >= 2) {
                    sNumero.Append(dt.Rows[1]["MAEPUSU"].ToString().Substring(5, 1));
                    sNumero.Append(dt.Rows[1]["MAEPUSU"].ToString().Substring(8, 1));
                    sNumero.Append(dt.Rows[1]["MAEPUSU"].ToString().Substring(2, 1));
                }
                else {
                    sNumero.Append("000");
                }

            }
            else {
                sNumero.Append("000");
            }

            ClassParametros.ClienteAlvevik = sNumero.ToString();
        }

        /// <summary>
        /// Returns the OK flag of the matching client row. ConUsuario becomes true only when OK is
        /// true and Compro(8) holds, and false when no row matches. A matching but inactive row
        /// leaves it unchanged.
        /// </summary>
        public bool ClienteActivo() {
            bool bOk = false;
            System.Data.DataTable dt = ClieAlvevik();
            System.Data.DataRow[] foundRows = dt.Select("COD=" + ClassParametros.ClienteAlvevik);
            if (foundRows.Length > 0) {
                bOk = Convert.ToBoolean(foundRows[0]["OK"]);
                if (bOk) {
                    if (Compro(8)) {
                        ClassParametros.ConUsuario = true;
                    }
                }
            }
            else {
                ClassParametros.ConUsuario = false;
            }

            // A non-empty Milra makes the result true even if no row matched.
            if (ClassParametros.Milra != null && ClassParametros.Milra.Length > 0) {
                bOk = true;
            }
            return bOk;
        }
    }
}
