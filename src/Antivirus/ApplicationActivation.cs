/*
 * Works out how many activation days remain and which version the server reports. It prefers the
 * remote answer and falls back to local SQLite rows. GetRemainingDays and Getversion first probe
 * the domain with RemoteFileExists, then fetch the URL through GetWebRequest and cut a single XML
 * element out of the body with a ReturnResponse helper. A failure anywhere along that chain ends
 * as an exception or an empty list. GetRemainingDays answers that by reading the trial or full
 * activation table, chosen by the ActVersionPoint setting.
 */
namespace watermarkit.Antivirus
{
    using System;
    using System.Text;
    using System.Net;
    using System.IO;
    using System.Data.SQLite;
    using System.Collections;

    using watermarkit.Connection;
    using watermarkit.Logs;
    using watermarkit.ApplicationRequirement;
    using watermarkit.Classes.Connection;

    public class ApplicationActivation
    {
        InternetConnectionAndWebRequest Internet_WebRequest = new InternetConnectionAndWebRequest();
        /// <summary>
        /// Reads the locally stored activation rows that serve as the fallback when no usable
        /// server answer arrives.
        /// </summary>
        DataConnection _DataConnection = new DataConnection();
        public int GetRemainingDays(string URL)
        {
            int days = 0;
            try
            {
                while (RemoteFileExists(ExternalUrls.Domain) == false) { }
                ;
                string responseString = GetWebRequest(URL);
                // The server reply must contain a <days_left> element holding an integer; if the
                // tag is absent the helper returns an empty list, so [0] throws and control drops
                // into the local fallback below.
                days = Convert.ToInt32(ReturnResponseDays(responseString)[0].ToString());
            }
            catch (Exception)
            {

                // ActVersionPoint 1 reads the trial table and 2 the full table; any other value
                // leaves days at 0.
                if (Properties.Settings.Default.ActVersionPoint == 1)
                {
                    days = ReturnTrialVersionReaminingDays();
                }
                if (Properties.Settings.Default.ActVersionPoint == 2)
                {
                    days = ReturnFullVersionReaminingDays();
                }

            }
            return days;
        }

        public int ReturnTrialVersionReaminingDays()
        {
            // Stays 7 when the table has no rows or the first row fails to parse before days is
            // set.
            int days = 7;
            SQLiteDataReader readerActivated = _DataConnection.SelectQuery(Queries.TrialSelect);
            try
            {
                // Columns are read as expiry date, activation date and stored day count; with
                // several rows the last one read decides the result.
                while (readerActivated.Read())
                {
                    DateTime exdate = Convert.ToDateTime(readerActivated[0].ToString());
                    DateTime actdate = Convert.ToDateTime(readerActivated[1].ToString());
                    DateTime localdate = Convert.ToDateTime(DateTime.Now.ToString());
                    string remainingdays = readerActivated[2].ToString();
                    TimeSpan expday = exdate - localdate;
                    days = expday.Days + 1;
                    days = Convert.ToInt32(remainingdays);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("Activation-ReturnTrialVersionReaminingDays" + ex.Message);
            }
            return days;
        }

        public int ReturnFullVersionReaminingDays()
        {
            // Defaults to 7 when no row is read or parsing fails before the first assignment.
            int days = 7;
            SQLiteDataReader readerActivated = _DataConnection.SelectQuery(Queries.FullSelect);
            try
            {
                while (readerActivated.Read())
                {
                    DateTime exdate = Convert.ToDateTime(readerActivated[0].ToString());
                    DateTime actdate = Convert.ToDateTime(readerActivated[1].ToString());
                    DateTime localdate = DateTime.Now;
                    string remainingdays = readerActivated[2].ToString();
                    TimeSpan expday = exdate - localdate;
                    // TimeSpan.Days truncates toward zero, so an expiry 10 days 6 hours ahead
                    // gives 10 + 1 = 11, and one 2 days 6 hours past gives -2 + 1 = -1.
                    days = expday.Days + 1;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("Activation-ReturnFullVersionReaminingDays" + ex.Message);
            }
            return days;
        }

        public string Getversion(string URL)
        {
            // Returned unchanged when the domain probe fails, the request fails or the reply lacks
            // a <version> element.
            string version = "1.0";
            try
            {
                if (RemoteFileExists(ExternalUrls.Domain) == false) return version;
                string responseString = GetWebRequest(URL);
                version = ReturnResponseVersion(responseString)[0].ToString();
            }
            catch (Exception)
            {
            }
            return version;
        }
        public ArrayList ReturnResponseVersion(string xmlResponse)
        {
            string[] tagsToSearch = { "<version>" };
            ArrayList arrayListResponses = new ArrayList();

            try
            {
                int startIndex;
                string valueToAsdd;
                foreach (string tagToSearch in tagsToSearch)
                {
                    startIndex = xmlResponse.IndexOf(tagToSearch);
                    // The closing tag is built by inserting '/' after '<'. For
                    // "<r><version>2.1</version></r>" the value starts at 3 + 9 = 12 and the close
                    // sits at 15, giving length 3 and "2.1". A missing tag makes IndexOf return -1
                    // and Substring throw, so the list comes back empty.
                    valueToAsdd = xmlResponse.Substring(startIndex + tagToSearch.Length, xmlResponse.IndexOf(tagToSearch.Insert(1, "/")) - (startIndex + tagToSearch.Length));
                    arrayListResponses.Add(valueToAsdd);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("Activation-ReturnResponseDays" + ex.Message);

            }
            return arrayListResponses;
        }
        public static bool RemoteFileExists(string url)
        {
            try
            {

                // A non-HTTP URL makes the as-cast yield null and the next line throw, which the
                // catch turns into false.
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                request.Method = "HEAD";
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    // Only 200 counts: error statuses raise WebException from GetResponse and land
                    // in the catch as false, while other success codes such as 204 return false
                    // here.
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch
            {
                return false;
            }
        }

        public static string GetResponse(string sURL)
        {
            // Created outside the try, so a malformed URL or non-HTTP scheme throws to the caller
            // instead of yielding an empty string.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sURL);
            //Set values for the request back
            request.MaximumAutomaticRedirections = 4;
            // Sends the process's Windows credentials, so servers using integrated authentication
            // can answer.
            request.Credentials = CredentialCache.DefaultCredentials;

            try
            {
                //Get the response from the server
                using (HttpWebResponse Httpresponse = (HttpWebResponse)request.GetResponse())
                {
                    Stream ReceiveStream = Httpresponse.GetResponseStream();
                    StreamReader streamreader = new StreamReader(ReceiveStream, Encoding.UTF8);
                    // Decodes as UTF-8 unless the body starts with a byte order mark, whatever
                    // charset the server declares.
                    string str = streamreader.ReadToEnd();
                    Httpresponse.Close();
                    streamreader.Close();
                    return str;
                }
            }
            catch (Exception)
            {

                // Any request or read failure is reported as an empty string rather than an
                // exception.
                return "";

            }
        }
        public ArrayList ReturnResponseDays(string xmlResponse)
        {
            string[] tagsToSearch = { "<days_left>" };
            ArrayList arrayListResponses = new ArrayList();

            try
            {
                int startIndex;
                string valueToAsdd;
                foreach (string tagToSearch in tagsToSearch)
                {
                    startIndex = xmlResponse.IndexOf(tagToSearch);
                    // Same extraction as ReturnResponseVersion; a missing <days_left> leaves the
                    // list empty after the error is logged.
                    valueToAsdd = xmlResponse.Substring(startIndex + tagToSearch.Length, xmlResponse.IndexOf(tagToSearch.Insert(1, "/")) - (startIndex + tagToSearch.Length));
                    arrayListResponses.Add(valueToAsdd);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("Activation-ReturnResponseDays" + ex.Message);

            }
            return arrayListResponses;
        }

        public string GetWebRequest(string URL)
        {
            string responseString = "";
            // Created outside the try, so an invalid URL throws to the caller, while failures
            // during the request are logged and give an empty string.
            WebRequest requestObjGet = WebRequest.Create(URL);
            try
            {
                while (RemoteFileExists(ExternalUrls.Domain) == false) { }
                ;
                using (WebResponse Answer = requestObjGet.GetResponse())
                {
                    // Without an explicit encoding the reader uses UTF-8 unless a byte order mark
                    // says otherwise.
                    using (StreamReader Answer_Stream = new StreamReader(Answer.GetResponseStream()))
                    {
                        responseString = Answer_Stream.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("Activation-GetWebRequest" + ex.Message);
            }
            return responseString;
        }
        public ArrayList ReturnResponseText(string xmlResponse)
        {
            // Values are added in this order, so index 0 is the code, 1 the text and 2 the day
            // count; if a later tag is missing, the earlier values stay, so a shorter list means a
            // later element was absent.
            string[] tagsToSearch = { "<response_code>", "<response_text>", "<daysremaining>" };
            ArrayList arrayListResponses = new ArrayList();

            try
            {
                int startIndex;
                string valueToAsdd;
                foreach (string tagToSearch in tagsToSearch)
                {
                    startIndex = xmlResponse.IndexOf(tagToSearch);
                    valueToAsdd = xmlResponse.Substring(startIndex + tagToSearch.Length, xmlResponse.IndexOf(tagToSearch.Insert(1, "/")) - (startIndex + tagToSearch.Length));
                    arrayListResponses.Add(valueToAsdd);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.CreateLogFile("Activation-ReturnResponseText" + ex.Message);

            }
            return arrayListResponses;
        }
    }

}
