using System;
using System.Globalization;
using System.IO;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Schema;
using XHEPluginsCommon.Attributes;

namespace Plgn_JSON_Object.Work.Helper
{
    internal static class JsonTools
    {
        /// <summary>
        /// Date-like strings are read as plain strings, so their text reaches the result as written.
        /// </summary>
        private static readonly JsonSerializerSettings TextDates = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        /// <summary>
        /// The settings of JsonConvert.DeserializeXmlNode(json, "root"), with date-like strings kept
        /// as written.
        /// </summary>
        private static readonly JsonSerializerSettings XmlTextDates = new JsonSerializerSettings
        {
            DateParseHandling = DateParseHandling.None,
            Converters = { new XmlNodeConverter { DeserializeRootElementName = "root" } },
        };

        /// <summary>
        /// JObject.Parse, with date-like strings kept as strings.
        /// </summary>
        private static JObject ParseObject(string json)
        {
            using (JsonReader reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
            {
                JObject data = JObject.Load(reader);
                // Reading on throws on any text after the object, as JObject.Parse does.
                while (reader.Read())
                {
                }
                return data;
            }
        }

        /// <summary>
        /// Возвратить отформатированную строку с разрывами строки и отступами
        /// </summary>
        public static string Format(string json)
        {
            // DeserializeObject without a target type gives a JToken tree, so any valid JSON
            // value, including arrays and scalars, goes back out in the same shape.
            object parsedJson = JsonConvert.DeserializeObject(json, TextDates);
            return JsonConvert.SerializeObject(parsedJson, Newtonsoft.Json.Formatting.Indented);
        }
        /// <summary>
        /// Возвратить отформатированную строку с разрывами строки и отступами
        /// </summary>
        public static string FormatFromFile([FilePath(multiselect: false, save:true)]string path)
        {
            // A missing file returns an empty string instead of throwing, and every FromFile
            // method here behaves this way; unreadable or invalid content still throws.
            if (File.Exists(path))
            {
                object parsedJson = JsonConvert.DeserializeObject(File.ReadAllText(path), TextDates);
                return JsonConvert.SerializeObject(parsedJson, Newtonsoft.Json.Formatting.Indented);
            }

            return string.Empty;
        }
        /// <summary>
        /// Возвратить строку без разрывов и отступов
        /// </summary>
        public static string Minify(string json)
        {
            object parsedJson = JsonConvert.DeserializeObject(json, TextDates);
            return JsonConvert.SerializeObject(parsedJson, Newtonsoft.Json.Formatting.None);
        }
        /// <summary>
        /// Возвратить строку без разрывов и отступов
        /// </summary>
        public static string MinifyFromFile([FilePath(multiselect: false, save:true)]string path)
        {
            if (File.Exists(path))
            {
                object parsedJson = JsonConvert.DeserializeObject(File.ReadAllText(path), TextDates);
                return JsonConvert.SerializeObject(parsedJson, Newtonsoft.Json.Formatting.None);
            }

            return string.Empty;
        }
        /// <summary>
        /// Возвратить true, если JSON соответствует схеме
        /// </summary>
        [Obsolete]
        public static Boolean ValidateJson(string json, string jsonSchema)
        {
            // ParseObject accepts only an object at the root; an array throws, unlike Format.
            JObject parseJson = ParseObject(json);
            // Uses the old JsonSchema API that is marked obsolete in Newtonsoft.Json, which is why
            // the method carries [Obsolete].
            JsonSchema schema = JsonSchema.Parse(jsonSchema);
            return parseJson.IsValid(schema);
        }
        /// <summary>
        /// Возвратить true, если JSON из файла соответствует схеме
        /// </summary>
        public static Boolean ValidateJsonFromFile([FilePath(multiselect: false, save:true)]string path, string jsonSchema)
        {
            if (File.Exists(path))
            {
                JObject parseJson = ParseObject(File.ReadAllText(path));
                JsonSchema schema = JsonSchema.Parse(jsonSchema);
                return parseJson.IsValid(schema);
            }

            return false;
        }
        /// <summary>
        /// Возвратить JSON из XML
        /// </summary>
        public static string GetJsonFromXml(string xml)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // With a null resolver, external DTDs and entities are not fetched while loading.
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(xml);
            // The root element becomes the top-level property, e.g. <a>1</a> gives {"a":"1"}.
            return JsonConvert.SerializeXmlNode(xmlDocument);
        }
        /// <summary>
        /// Возвратить JSON из XML-файла
        /// </summary>
        public static string GetJsonFromXmlFile([FilePath(multiselect: false, save:true)]string pathXmlFile)
        {
            if (File.Exists(pathXmlFile))
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                // Loading from the stream reads the file in the encoding that its declaration names.
                using (FileStream stream = File.OpenRead(pathXmlFile))
                    xmlDocument.Load(stream);
                return JsonConvert.SerializeXmlNode(xmlDocument);
            }

            return string.Empty;
        }
        /// <summary>
        /// Возвратить XML из JSON
        /// </summary>
        public static string GetXmlFromJson(string json)
        {
            // The "root" wrapper lets JSON with several top-level properties become one XML
            // document; a null result gives an empty string.
            return JsonConvert.DeserializeObject<XmlDocument>(json, XmlTextDates)?.OuterXml ?? "";
        }
        /// <summary>
        /// Возвратить XML из JSON-файла
        /// </summary>
        public static string GetXmlFromJsonFile([FilePath(multiselect: false, save:true)]string path)
        {
            if (File.Exists(path))
            {
                return JsonConvert.DeserializeObject<XmlDocument>(File.ReadAllText(path), XmlTextDates)?.OuterXml ?? "";
            }

            return string.Empty;
        }
        /// <summary>
        /// Возвратить элемент JSON используя синтаксис JSON Path
        /// </summary>
        public static string GetByPath(string json, string jsonPath)
        {
            JObject data = ParseObject(json);
            // A path that matches nothing gives an empty string. If several tokens match,
            // SelectToken throws instead of picking one.
            return Convert.ToString(data.SelectToken(jsonPath), CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Возвратить элемент JSON из файла используя синтаксис JSON Path
        /// </summary>
        public static string GetByPathFromFile([FilePath(multiselect: false, save:true)]string path, string jsonPath)
        {
            if (File.Exists(path))
            {
                JObject data = ParseObject(File.ReadAllText(path));
                return Convert.ToString(data.SelectToken(jsonPath), CultureInfo.InvariantCulture);
            }

            return string.Empty;
        }
        /// <summary>
        /// Конвертация в Binary JSON
        /// </summary>
        public static string ToBson(string json)
        {
            using (MemoryStream ms = new MemoryStream())
            using (BsonDataWriter writer = new BsonDataWriter(ms))
            {
                JsonSerializer serializer = new JsonSerializer();
                serializer.Serialize(writer, ParseObject(json));

                // The array is read while the writer is still open; this works because the
                // serializer has already written the complete document into the stream.
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string ToBsonFromFile([FilePath(multiselect: false, save:true)]string path)
        {
            if (File.Exists(path))
            {
                using (MemoryStream ms = new MemoryStream())
                using (BsonDataWriter writer = new BsonDataWriter(ms))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    serializer.Serialize(writer, ParseObject(File.ReadAllText(path)));

                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Получить JSON из Binary JSON
        /// </summary>
        public static string GetJsonFromBson(string bson)
        {
            // Invalid base64 throws a FormatException. The cast demands an object at the root of
            // the BSON document.
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(bson)))
            using (BsonDataReader reader = new BsonDataReader(ms))
            {
                return JsonConvert.SerializeObject((JObject)JObject.ReadFrom(reader), Newtonsoft.Json.Formatting.Indented);
            }
        }
    }
}
