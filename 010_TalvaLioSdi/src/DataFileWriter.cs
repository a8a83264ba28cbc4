using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using TalvaLio.Model;
using Newtonsoft.Json.Linq;

namespace TalvaLio.Sdi
{
    /// <summary>
    /// Responsible for writing data to files to be uploaded.
    /// </summary>
    /// <remarks>
    /// This class accepts a collection of data along with the schema that
    /// describes the data and can generate the contents of an SDI file.
    /// </remarks>
    public class DataFileWriter : IDisposable
    {
        /// <summary>
        /// Everything is buffered in memory until GetContent, so the whole file must fit in memory.
        /// </summary>
        private readonly MemoryStream _stream;
        private readonly TextWriter _textWriter;
        private readonly JsonTextWriter _jsonWriter;
        /// <summary>
        /// The outer array is opened once, by the first schema, and closed once, by GetContent;
        /// later schemas add to the same array.
        /// </summary>
        private bool _started = false;
        private bool _finished = false;

        /// <summary>
        /// Create a instance of the class.
        /// </summary>
        public DataFileWriter()
        {
            _stream = new MemoryStream();
            _textWriter = new StreamWriter(_stream);
            _jsonWriter = new JsonTextWriter(_textWriter) {
                Formatting = Formatting.Indented
            };
        }

        /// <summary>
        /// Gets the schema currently being processed.
        /// </summary>
        public ObjectSchema CurrentSchema { get; private set; }

        /// <summary>
        /// Notify the writer that a schema has started processing.
        /// </summary>
        /// <param name="schema"></param>
        public void StartSchema(ObjectSchema schema)
        {
            CurrentSchema = schema;
            if (!_started) {
                // Writes before the first StartSchema are not inside the array.
                _jsonWriter.WriteStartArray();
                _started = true;
            }
        }

        /// <summary>
        /// Notify the writer that a schema has ended processing.
        /// </summary>
        public void EndSchema()
        {
            CurrentSchema = null;
        }

        /// <summary>
        /// Get the file content that this writer represents.
        /// </summary>
        /// <returns></returns>
        public byte[] GetContent()
        {
            if (CurrentSchema != null) {
                EndSchema();
            }
            // GetContent can be called more than once without writing a second closing bracket.
            if (!_finished) {
                _jsonWriter.WriteEndArray();
                _finished = true;
            }
            // The JSON and text writers buffer, so this flush must come before the stream is read
            // or the output is cut short.
            _jsonWriter.Flush();
            return _stream.ToArray();
        }

        /// <summary>
        /// Write a data object to the file.
        /// </summary>
        /// <param name="obj"></param>
        public void WriteObject(object obj)
        {
            if (obj == null) {
                _jsonWriter.WriteNull();               
            }
            else {
                // Serialized through a JObject, so the object's JSON attributes apply.
                var token = JObject.FromObject(obj);
                token.WriteTo(_jsonWriter);
            }
        }

        /// <summary>
        /// Write a full collection result.
        /// </summary>
        /// <param name="array"></param>
        /// <param name="includeField"></param>
        public void WriteCollection(string array, Func<string, bool> includeField = null)
        {
            // A null or empty collection writes nothing; any other input must be a JSON array or
            // the copier throws.
            if (string.IsNullOrEmpty(array)) {
                return;
            }
            using (var reader = new StringReader(array)) {
                using (var jsonReader = new JsonTextReader(reader)) {
                    JsonCopier.CopyArrayElements(jsonReader, _jsonWriter, includeField);
                }
            }
        }

        private static void FilterProperties(Func<string, bool> includeField, JToken token)
        {
            if (token is JObject objectToken) {
                var removals = new List<string>();
                foreach (var prop in objectToken) {
                    if (!includeField(prop.Key)) {
                        removals.Add(prop.Key);
                    }
                }

                foreach (var key in removals) {
                    objectToken.Remove(key);
                }
            }
        }

        /// <summary>
        /// Dispose of the instance.
        /// </summary>
        public void Dispose()
        {
            // Closing the JSON writer also closes the text writer and stream it wraps, so the
            // later closes and disposes repeat work that is already done.
            _jsonWriter.Close();
            _textWriter.Close();
            _stream.Close();

            // all done!
            _textWriter.Dispose();
            _stream.Dispose();
        }

        private string GetSecurityCategorySuffix(SecurityCategory securityCategory)
        {
            // The default category adds no suffix; any other gives "." plus its ToString value.
            if (securityCategory == null || securityCategory == SecurityCategory.Default) {
                return string.Empty;
            }
            return $".{securityCategory}";
        }
    }
}
