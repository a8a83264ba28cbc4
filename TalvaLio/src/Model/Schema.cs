using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TalvaLio.Model
{
    /// <summary>
    /// How a raw (source) property name becomes the name used in the uploaded data. Each
    /// dot-separated part of a name is normalised on its own, so "Status.Active" keeps its dot.
    /// </summary>
    public enum NameNormalization
    {
        /// <summary>The raw name is used as it is.</summary>
        None,
        /// <summary>Only the first letter is lowered: "VATNumber" gives "vATNumber".</summary>
        Decapitalize,
        /// <summary>Separators ('_', '-', ' ') are removed and the next letter raised; the first letter is lowered: "account_status_id" gives "accountStatusId".</summary>
        LowerCamel,
        /// <summary>The leading run of capitals is lowered: "VATNumber" gives "vatNumber", "ID" gives "id".</summary>
        CamelCase,
        /// <summary>CamelCase, then LowerCamel: "VAT_number" gives "vatNumber".</summary>
        ToCamelCase
    }

    /// <summary>Whether a property's values are sensitive (personal or financial).</summary>
    public enum SecurityCategory
    {
        Default,
        Sensitive
    }

    /// <summary>Applies a <see cref="NameNormalization"/> to a name.</summary>
    internal static class NameNormalizer
    {
        public static string Normalize(string name, NameNormalization normalization)
        {
            if (string.IsNullOrEmpty(name) || normalization == NameNormalization.None)
                return name;
            return string.Join(".", name.Split('.').Select(part => NormalizePart(part, normalization)));
        }

        private static string NormalizePart(string part, NameNormalization normalization)
        {
            switch (normalization)
            {
                case NameNormalization.Decapitalize:
                    return part.Length == 0 ? part : char.ToLowerInvariant(part[0]) + part.Substring(1);
                case NameNormalization.LowerCamel:
                    return LowerCamel(part);
                case NameNormalization.CamelCase:
                    return CamelCase(part);
                case NameNormalization.ToCamelCase:
                    return LowerCamel(CamelCase(part));
                default:
                    return part;
            }
        }

        private static string LowerCamel(string part)
        {
            var sb = new StringBuilder(part.Length);
            bool raise = false;
            foreach (char c in part)
            {
                if (c == '_' || c == '-' || c == ' ')
                {
                    raise = sb.Length > 0;
                    continue;
                }
                sb.Append(sb.Length == 0 ? char.ToLowerInvariant(c) : raise ? char.ToUpperInvariant(c) : c);
                raise = false;
            }
            return sb.ToString();
        }

        private static string CamelCase(string part)
        {
            char[] chars = part.ToCharArray();
            for (int i = 0; i < chars.Length && char.IsUpper(chars[i]); i++)
            {
                // In "VATNumber" the 'N' starts the next word, so it stays raised.
                if (i > 0 && i + 1 < chars.Length && char.IsLower(chars[i + 1]))
                    break;
                chars[i] = char.ToLowerInvariant(chars[i]);
            }
            return new string(chars);
        }
    }

    /// <summary>
    /// One property of an object schema: the raw (source) name, the normalised name used in the
    /// data, its type and security category.
    /// </summary>
    public class PropertySchema
    {
        public PropertySchema(string name, Type type)
            : this(name, type, NameNormalization.None)
        {
        }

        public PropertySchema(string name, Type type, NameNormalization normalization)
        {
            RawName = name;
            Type = type;
            Normalization = normalization;
            Name = NameNormalizer.Normalize(name, normalization);
        }

        public string RawName { get; private set; }
        public string Name { get; private set; }
        public Type Type { get; private set; }
        public NameNormalization Normalization { get; private set; }
        public SecurityCategory SecurityCategory { get; set; }
        /// <summary>Written even by writers that leave out properties outside their schema.</summary>
        public bool AlwaysInclude { get; set; }
    }

    /// <summary>
    /// Describes the objects a query returns or a verb takes: the properties in column order and
    /// the key that identifies an object (and a row, for delta tracking).
    /// </summary>
    public class ObjectSchema
    {
        public string Name { get; set; }
        public string Domain { get; set; }
        public string Scope { get; set; }
        public SecurityCategory SecurityCategory { get; set; }
        public PropertySchema Key { get; set; }
        public PropertySchema[] Properties { get; set; } = new PropertySchema[0];

        /// <summary>
        /// The index in Properties of the key (the delta key), matched on the raw name; -1 when
        /// the schema has no such property.
        /// </summary>
        public int GetDeltaKeyIndex()
        {
            if (Key == null || Properties == null)
                return -1;
            return Array.FindIndex(Properties, p => p.RawName == Key.RawName);
        }
    }
}
