// Replaces the maker's framework library (cloudz.business); written from the calls that the program makes.
using System;
using System.Configuration;
using System.Data;
using System.Net;
using System.Text;

namespace cloudz.business
{
    /// <summary>
    /// Asks a service whose address is in the program's appSettings and reads its answer: one
    /// record a line, fields separated by tabs. An unreachable service or an unknown item throws
    /// WebException.
    /// </summary>
    public abstract class ServiceClient
    {
        protected string Get(string settingName, string item)
        {
            using (WebClient web = new WebClient())
            {
                web.Encoding = Encoding.UTF8;
                return web.DownloadString(ConfigurationManager.AppSettings[settingName] + Uri.EscapeDataString(item));
            }
        }

        public static DataTable ReadLines(string text, params string[] columns)
        {
            DataTable dt = new DataTable();
            foreach (string column in columns) dt.Columns.Add(column);
            foreach (string line in text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = line.Split('\t');
                if (fields.Length == columns.Length) dt.Rows.Add(fields);
            }
            return dt;
        }
    }

    /// <summary>
    /// The weather service: the forecast of a city, a day a line (date, weather, temperature, wind).
    /// </summary>
    public class WeatherClient : ServiceClient
    {
        public static readonly WeatherClient Instance = new WeatherClient();

        public string GetForecastText(string cityCode)
        {
            return Get("WeatherServiceUrl", cityCode);
        }

        public static DataTable ReadForecast(string text)
        {
            return ReadLines(text, "date", "weather", "temperature", "wind");
        }
    }

    /// <summary>
    /// The quote service: name, current price and change of each known code; unknown codes are
    /// left out of the answer.
    /// </summary>
    public class StockClient : ServiceClient
    {
        public static readonly StockClient Instance = new StockClient();

        public DataTable GetQuotes(string[] codes)
        {
            return ReadLines(Get("StockServiceUrl", string.Join(",", codes)), "Code", "Name", "Price", "Change");
        }
    }
}
