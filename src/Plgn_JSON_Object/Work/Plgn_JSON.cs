/*
 * Holds the static entry points that RunCommand calls by name, each passing its arguments straight
 * to the matching JsonTools method and returning that result unchanged. RunCommand uses the method
 * and parameter names as strings, both to read arguments and to fetch the FilePathAttribute by
 * reflection, so renaming them breaks dispatch. The CodeGeneration attributes pair each Text
 * variant with a File variant that takes a path instead of inline content.
 */
namespace Plgn_JSON_Object.Work
{
    using System;
    using System.IO;
    using XHE.Plugin;
    using XHE.Plugin.Tools;
    using XHEPluginsCommon;
    using XHEPluginsCommon.Attributes;
    using global::Plgn_JSON_Object.Work.Helper;

    /// <summary>
    /// Every member is static and the class has no fields.
    /// </summary>
    [WorkClass]
    public class Plgn_JSON
    {
        /// <summary>
        /// Date-like strings are kept as text, so dates come back as written; an array or scalar
        /// root is accepted here, unlike validation, path lookup and BSON.
        /// </summary>
        [CodeGeneration(contentType: "Text", name: "Форматирование JSON разрывами строк и отступами", "Возвращает отформатированную строку JSON с отступами и разрывами строк", false, false)]
        public static string format(string json)
        {
            return JsonTools.Format(json);
        }

        /// <summary>
        /// A missing file yields an empty string rather than an exception; this parameter's
        /// FilePath attribute is the one RunCommand passes to path resolution.
        /// </summary>
        [CodeGeneration(contentType: "File", name: "Форматирование JSON разрывами строк и отступами с загрузкой из файла", "Возвращает отформатированную строку JSON с отступами и разрывами строк", false, false)]
        public static string format_from_file([FilePath(filters: null, multiselect: false, save: true)]string path)
        {
            return JsonTools.FormatFromFile(path);
        }

        [CodeGeneration(contentType: "Text", name: "Минимизация строки JSON", "Возвращает сжатую строку JSON без отступов и разрывов строк", false, false)]
        public static string minify(string json)
        {
            return JsonTools.Minify(json);
        }
        [CodeGeneration(contentType: "File", name: "Минимизация строки JSON с загрузкой из файла", "Возвращает сжатую строку JSON без отступов и разрывов строк", false, false)]
        public static string minify_from_file([FilePath(filters: null, multiselect: false, save: true)]string path)
        {
            return JsonTools.MinifyFromFile(path);
        }

        /// <summary>
        /// The JSON must be an object at its root, since the helper loads a JObject; an array root
        /// or trailing text throws rather than returning false.
        /// </summary>
        [CodeGeneration(contentType: "Text", name: "Валидация JSON с использованием схемы", "Возвращает логическое значение true, если структура JSON соответствует указанной схеме", false, false)]
        public static Boolean validate_json(string json, string json_schema)
        {
            return JsonTools.ValidateJson(json, json_schema);
        }

        /// <summary>
        /// When the file does not exist the answer is false, the same as for a JSON that fails the
        /// schema.
        /// </summary>
        [CodeGeneration(contentType: "File", name: "Валидация JSON с использованием схемы с загрузкой из файла", "Возвращает логическое значение true, если структура JSON соответствует указанной схеме", false, false)]
        public static Boolean validate_json_from_file([FilePath(filters: null, multiselect: false, save: true)]string path, string json_schema)
        {
            return JsonTools.ValidateJsonFromFile(path, json_schema);
        }

        [CodeGeneration(contentType: "Text", name: "Получить JSON из XML", "Возвращает строку JSON", false, false)]
        public static string get_json_from_xml(string xml)
        {
            return JsonTools.GetJsonFromXml(xml);
        }

        [CodeGeneration(contentType: "File", name: "Получить JSON из XML-файла", "Возвращает строку JSON", false, false)]
        public static string get_json_from_xml_file([FilePath(filters: null, multiselect: false, save: true)]string path_xml_file)
        {
            return JsonTools.GetJsonFromXmlFile(path_xml_file);
        }

        /// <summary>
        /// The JSON is placed under an element named root; a JSON null gives an empty string.
        /// </summary>
        [CodeGeneration(contentType: "Text", name: "Получить XML из JSON", "Возвращает строку в формате XML", false, false)]
        public static string get_xml_from_json(string json)
        {
            return JsonTools.GetXmlFromJson(json);
        }
        [CodeGeneration(contentType: "File", name: "Получить XML из JSON-файла", "Возвращает строку в формате XML", false, false)]
        public static string get_xml_from_json_file([FilePath(filters: null, multiselect: false, save: true)]string path)
        {
            return JsonTools.GetXmlFromJsonFile(path);
        }
        /// <summary>
        /// If nothing matches, SelectToken gives null and Convert.ToString turns that into an empty
        /// string; an object or array comes back as JSON text, a string value as its bare text.
        /// </summary>
        [CodeGeneration(contentType: "Text", name: "Получить элемент JSON используя синтаксис JSON Path", "Возвращает значение объекта в структуре JSON", false, false)]
        public static string get_by_path(string json, string json_path)
        {
            return JsonTools.GetByPath(json, json_path);
        }

        [CodeGeneration(contentType: "File", name: "Получить элемент JSON используя синтаксис JSON Path с загрузкой JSON из файла", "Возвращает значение объекта в структуре JSON", false, false)]
        public static string get_by_path_from_file([FilePath(filters: null, multiselect: false, save: true)]string path, string json_path)
        {
            return JsonTools.GetByPathFromFile(path, json_path);
        }
        /// <summary>
        /// The result is the BSON bytes encoded as base 64, the form get_json_from_bson accepts.
        /// </summary>
        [CodeGeneration(contentType: "Text", name: "Конвертация JSON в BSON", "Возвращает base-64 строку в формате Binary JSON", false, false)]
        public static string to_bson(string json)
        {
            return JsonTools.ToBson(json);
        }

        [CodeGeneration(contentType: "File", name: "Конвертация JSON в BSON из файла", "Возвращает base-64 строку в формате Binary JSON", false, false)]
        public static string to_bson_from_file([FilePath(filters: null, multiselect: false, save: true)]string path)
        {
            return JsonTools.ToBsonFromFile(path);
        }

        /// <summary>
        /// Needs the base-64 of a BSON document whose root is an object; the JSON comes back
        /// indented.
        /// </summary>
        [CodeGeneration(contentType: "Text", name: "Получить JSON из base64 строки (BSON)", "Возвращает строку JSON", false, false)]
        public static string get_json_from_bson(string bson)
        {
            return JsonTools.GetJsonFromBson(bson);
        }
    }
}
