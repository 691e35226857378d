/*
 * Value types for IP geolocation results and ISO 3166 country, region and metro lookup records,
 * all held as strings. ADRESSINFO is filled either through its constructor or by
 * ConvertHTTPResponse, which parses a comma-separated reply in a fixed field order. Its
 * GetAsKMLPlaceMark method renders the location as a KML Placemark. The remaining structs are
 * plain string pairs or triples that pair a code with names or average coordinates.
 */
using System;

namespace ObraRo
{
    public static partial class IPConversion
    {
        /// <summary>
        /// Coordinates and codes are kept as the raw strings received. No numeric parsing or
        /// validation happens here.
        /// </summary>
        public struct ADRESSINFO
        {
            public string IP;
            public string CountryCode, Region, City, PostalCode, Latitude, Longitude, MetroCode;
            public string AreaCode;
            public string ISP, Organization;
            public string Error;
            public object Tag;

            /// <summary>
            /// The region, isp and organization arguments must be non-null, because Replace is
            /// called on each. A region of "(null)" becomes an empty string, and double quotes are
            /// removed from ISP and Organization.
            /// </summary>
            public ADRESSINFO(string ip, string country_code, string region, string city, string postal_code, string latitude, string longitude, string metro_code, string area_code,
                string isp, string organization, string error, object tag)
            {
                this.IP = ip;
                this.CountryCode = country_code;
                this.Region = region.Replace("(null)", string.Empty);
                this.City = city;
                this.PostalCode = postal_code;
                this.Latitude = latitude;
                this.Longitude = longitude;
                this.MetroCode = metro_code;
                this.AreaCode = area_code;
                this.ISP = isp.Replace("\"", "");
                this.Organization = organization.Replace("\"", "");
                this.Error = error;
                this.Tag = tag;
            }

            /// <summary>
            /// Being a struct method, this mutates the variable it is called on. Calling it on a
            /// copy, such as a list element fetched by indexer, leaves the stored value unchanged.
            /// </summary>
            public void ConvertHTTPResponse(string ip, string Response)
            {
                // Any failure is swallowed, so a reply with too few tokens keeps the fields
                // assigned before the error. For example, with 5 tokens CountryCode through
                // Latitude are set, while Longitude and the later fields keep their prior values.
                try
                {
                    this.IP = ip;
                    int i = 0;
                    // The expected order is country, region, city, postal code, latitude,
                    // longitude, metro code, area code, ISP, organization and error: 11 tokens in
                    // all.
                    string[] tokens = Response.Split(new char[] { ',' });

                    this.CountryCode = tokens[i++];
                    this.Region = tokens[i++].Replace("(null)", string.Empty);
                    this.City = tokens[i++];
                    this.PostalCode = tokens[i++];
                    this.Latitude = tokens[i++];
                    this.Longitude = tokens[i++];
                    this.MetroCode = tokens[i++];
                    this.AreaCode = tokens[i++];
                    this.ISP = tokens[i++].Replace("\"", "");
                    this.Organization = tokens[i++].Replace("\"", "");
                    this.Error = tokens[i++];
                }
                catch { }
            }
            /// <summary>
            /// Returns the contents as KML formatting.
            /// 
            /// Country: Country name
            /// Region: State, Province or other subnational level 
            /// City: Name of city
            /// Zip: Zip or postal code
            /// Lat,Long: latitude and longitude (degree based on WGS-84)
            /// 
            /// </summary>
            public string GetAsKMLPlaceMark()
            {
                // City ({1}) serves as both the placemark name and part of the description.
                // Longitude ({3}) comes before latitude ({4}) because KML coordinates are
                // longitude, latitude, altitude, and the altitude is fixed at 0.
                return string.Format("<Placemark><name>{1}</name><description>Country: {0}, Region: {5} City: {1}, Zip: {2}</description><Point><coordinates>{3},{4},0</coordinates></Point></Placemark>", this.CountryCode, this.City, this.PostalCode, this.Longitude, this.Latitude, this.Region);
            }
        }
        #region ISO 3166
        /// <summary>
        /// Private, so it is usable only inside IPConversion. It pairs a country code with its
        /// country name.
        /// </summary>
        struct COUNTRY_ABBREVIATIONS
        {
            public string CountryCode;
            public string CountryName;
            public COUNTRY_ABBREVIATIONS(string code, string name)
            {
                this.CountryCode = code; this.CountryName = name;
            }
        }
        struct COUNTRY_CONTINENTS
        {
            public string CountryCode;
            public string Continent;
            public COUNTRY_CONTINENTS(string country, string continent)
            {
                this.CountryCode = country;
                this.Continent = continent;
            }
        }
        /// <summary>
        /// The constructor parameter named country is stored in Code, so the same struct can hold
        /// an average location for any area code.
        /// </summary>
        public struct AREA_AVERAGE_LOCATION
        {
            public string Code;
            public string Latitude;
            public string Longitude;
            public AREA_AVERAGE_LOCATION(string country, string latitude, string longitude)
            {
                this.Code = country;
                this.Latitude = latitude;
                this.Longitude = longitude;
            }
        }
        /// <summary>
        /// Links a metro code to its area name and the state it lies in.
        /// </summary>
        public struct METROCODE_NAME_STATE
        {
            public string Code;
            public string Name;
            public string State;
            public METROCODE_NAME_STATE(string code, string name, string state)
            {
                this.Code = code;
                this.Name = name;
                this.State = state;
            }
        }
        /// <summary>
        /// Region holds the state's region code, alongside its full name and capital.
        /// </summary>
        public struct US_STATE_NAME
        {
            public string Region;
            public string Name;
            public string StateCapital;
            public US_STATE_NAME(string region, string name, string capital)
            {
                this.Region = region;
                this.Name = name;
                this.StateCapital = capital;
            }
        }
        /// <summary>
        /// Keyed by the pair of country code and region code, since region codes alone may repeat
        /// across countries.
        /// </summary>
        struct COUNTRY_REGION_NAME
        {
            public string CountryCode;
            public string Region;
            public string Name;
            public COUNTRY_REGION_NAME(string country, string region, string name)
            {
                this.CountryCode = country;
                this.Region = region;
                this.Name = name;
            }
        }
        #endregion

    }
}
