using System;
using System.Collections.Generic;
using System.Net;
using System.IO;

namespace ObraRo
{
    public static partial class IPConversion
    {
        /// <summary>
        /// These tables are searched linearly by the lookups below, and each lookup throws if its
        /// table is still null.
        /// </summary>
        private static COUNTRY_ABBREVIATIONS[] CountryCodes;
        private static COUNTRY_CONTINENTS[] Country2Continent;
        private static AREA_AVERAGE_LOCATION[] CountryAverageLocation;
        private static AREA_AVERAGE_LOCATION[] USStateAverageLocation;
        private static METROCODE_NAME_STATE[] MetroCodeNameState;
        private static US_STATE_NAME[] USStateNames;
        private static COUNTRY_REGION_NAME[] CountryRegionName;

        /// <summary>
        /// convert one IP address to location info like city, country and coordinates. 
        /// Bases HTTP request on http://www.maxmind.com/app/api
        /// </summary>
        /// <param name="IP">the ip address we want to convert</param>
        /// <returns>an adressinfo struct containing the location information like Country, City, lat,lon, ...
        /// if the location for the ip could not be found a adressinfo with empty strings 
        /// as well as a "no result returned" as an error message</returns>
        public static ADRESSINFO ConvertIP2GeoLocation(string IP)
        {
            List<string> ips = new List<string> { IP };
            // Calls the list version with StopOnFailure and FailuresInResult both true, so a
            // request error returns an empty list and falls through to the "No result returned"
            // entry below.
            List<ADRESSINFO> results = ConvertIPs2GeoLocation(ips, true, true);
            if (results.Count > 0)
            {
                return results[0];
            }
            return new ADRESSINFO(IP, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,string.Empty,string.Empty, 
                string.Empty, string.Empty,"No result returned",null);
        }
        /// <summary>
        /// Convert a list of ip addresses to location info like city, country and coordinates. 
        /// Bases HTTP request on http://www.maxmind.com/app/api
        /// </summary>
        /// <param name="IPs">a list of ip addresses</param>
        /// <param name="StopOnFailure">should we stop at the first address, that couldnt be resolved</param>
        /// <param name="FailuresInResult">if a conversion yields null, should we throw it away or include it in the result list?
        /// if true, all failures will be included in the result list as empty adressinfo => length of results==length of ips
        /// if false all failures are thrown away, so length of results<=length of ips</param>
        /// <returns>a list of adressinfo structs containing the location information like Country, City, lat,lon, ...</returns>
        public static List<ADRESSINFO> ConvertIPs2GeoLocation(List<string> IPs, bool StopOnFailure, bool FailuresInResult)
        {
            List<ADRESSINFO> results = new List<ADRESSINFO>();
            foreach (string IP in IPs)
            {
                // The address is appended to the query unescaped, so whatever text the caller
                // passes becomes part of the request.
                Uri url = new Uri("http://geoip1.maxmind.com/f?l=YOUR_LICENSE_KEY&i=" + IP);
                WebRequest wrGETURL = null;
                string ret = string.Empty;
                try
                {
                    wrGETURL = WebRequest.Create(url);
                    WebResponse response = wrGETURL.GetResponse();
                    StreamReader sr = new StreamReader(response.GetResponseStream());
                    ret = sr.ReadToEnd();
                    // The reader and response are closed only on success; if ReadToEnd throws,
                    // they are left open while the catch block runs.
                    sr.Close();
                    response.Close();
                }
                catch (Exception e)
                {
                    // StopOnFailure is checked first, so when it is true FailuresInResult has no
                    // effect on request errors and the results gathered so far are returned as
                    // they are.
                    if (StopOnFailure)
                        return results;

                    if (FailuresInResult)
                    {
                        ADRESSINFO info2 = new ADRESSINFO();
                        info2.IP = IP;
                        // The failure entry holds only the address and the exception text; every
                        // other field keeps its default value.
                        info2.Error = "Exception: " + e.ToString();
                        results.Add(info2);
                    }
                    continue;
                }

                ADRESSINFO info = new ADRESSINFO();
                info.ConvertHTTPResponse(IP, ret);

                // With FailuresInResult true, every parsed response is kept whatever its Error;
                // with it false, only responses with an empty Error are kept.
                if (FailuresInResult || string.IsNullOrEmpty(info.Error))
                    results.Add(info);
            }
            return results;
        }
        /// <summary>
        /// Uses an exact, case-sensitive match and returns the first entry found; an unknown code
        /// gives an empty string, and a null CountryCode throws.
        /// </summary>
        public static string ConvertCountryCode2CountryName(string CountryCode)
        {
            foreach (COUNTRY_ABBREVIATIONS c in CountryCodes)
            {
                if (CountryCode.Equals(c.CountryCode))
                    return c.CountryName;
            }
            return string.Empty;
        }
        /// <summary>
        /// Returns a default METROCODE_NAME_STATE when no code matches, so callers cannot tell a
        /// miss from a default entry.
        /// </summary>
        public static METROCODE_NAME_STATE ConvertMetroCode2NameState(string MetroCode)
        {
            foreach (METROCODE_NAME_STATE m in MetroCodeNameState)
            {
                if (MetroCode.Equals(m.Code))
                	return m;
            }
            return new METROCODE_NAME_STATE();
        }
        public static string ConvertCountryCode2ContinentCode(string CountryCode)
        {
            foreach (COUNTRY_CONTINENTS c in Country2Continent)
            {
                if (CountryCode.Equals(c.CountryCode))
                    return c.Continent;
            }
            return string.Empty;
        }
        /// <summary>
        /// A miss returns a default AREA_AVERAGE_LOCATION rather than null.
        /// </summary>
        public static AREA_AVERAGE_LOCATION GetCountryAverageLocation(string CountryCode)
        {
            foreach (var location in CountryAverageLocation)
            {
                if (CountryCode.Equals(location.Code))
                    return location;
            }
            return new AREA_AVERAGE_LOCATION();
        }
        public static AREA_AVERAGE_LOCATION GetUSStateAverageLocation(string USState)
        {
            foreach (var location in USStateAverageLocation)
            {
                if (USState.Equals(location.Code))
                    return location;
            }
            return new AREA_AVERAGE_LOCATION();
        }
        /// <summary>
        /// Both the country code and the region code must match, because region codes repeat across
        /// countries.
        /// </summary>
        public static string ConvertRegion2RegionName(string CountryCode, string RegionCode)
        {
            foreach (COUNTRY_REGION_NAME c in CountryRegionName)
            {
                if ((CountryCode.Equals(c.CountryCode)) && (RegionCode.Equals(c.Region)))
                    return c.Name;
            }
            return string.Empty;
        }
        /// <summary>
        /// Matches on the region code alone and returns a default US_STATE_NAME when nothing
        /// matches.
        /// </summary>
        public static US_STATE_NAME ConvertRegion2USState(string RegionCode)
        {
            foreach (US_STATE_NAME u in USStateNames)
            {
                if (RegionCode.Equals(u.Region))
                    return u;
            }
            return new US_STATE_NAME();
        }
    }

}
