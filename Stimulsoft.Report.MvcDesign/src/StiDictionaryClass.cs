using System;
using System.Data;
using System.Xml;
using Npgsql;
using NpgsqlTypes;

namespace Stimulsoft.Report.MvcDesign
{
    /// <summary>
    /// Answers the designer's data requests against a PostgreSQL database. The request element holds
    /// ConnectionString and, for RetrieveColumns, Query and any number of Parameter elements (attribute
    /// Name, the value as text, bound untyped so that the server infers its type from the query) for
    /// the query's @name parameters. A failure is answered with
    /// "ServerError:" and the message.
    /// </summary>
    internal static class StiDictionaryClass
    {
        /// <summary>
        /// Opens the connection and answers with the server's version.
        /// </summary>
        public static string TestConnection(XmlNode dataNode)
        {
            try
            {
                using (var connection = new NpgsqlConnection(GetValue(dataNode, "ConnectionString")))
                {
                    connection.Open();
                    return "Connection test passed: PostgreSQL " + connection.ServerVersion;
                }
            }
            catch (Exception ex)
            {
                return "ServerError:" + ex.Message;
            }
        }

        /// <summary>
        /// Reads the columns of the query's result, without its rows, and answers with
        /// RetrieveColumns/Column elements, each with the column's Name and Type (a .NET type name).
        /// </summary>
        public static string RetrieveColumns(XmlNode dataNode)
        {
            try
            {
                using (var connection = new NpgsqlConnection(GetValue(dataNode, "ConnectionString")))
                using (var command = new NpgsqlCommand(GetValue(dataNode, "Query"), connection))
                {
                    foreach (XmlNode node in dataNode.ChildNodes)
                    {
                        if (node.Name == "Parameter")
                            command.Parameters.Add(new NpgsqlParameter(node.Attributes["Name"].Value, NpgsqlDbType.Unknown) { Value = node.InnerText });
                    }

                    connection.Open();
                    var xmlDoc = new XmlDocument();
                    xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null));
                    var data = xmlDoc.CreateElement("RetrieveColumns");
                    xmlDoc.AppendChild(data);

                    using (var reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
                    {
                        for (var index = 0; index < reader.FieldCount; index++)
                        {
                            var column = xmlDoc.CreateElement("Column");
                            var element = xmlDoc.CreateElement("Name");
                            element.InnerText = reader.GetName(index);
                            column.AppendChild(element);
                            element = xmlDoc.CreateElement("Type");
                            element.InnerText = reader.GetFieldType(index).FullName;
                            column.AppendChild(element);
                            data.AppendChild(column);
                        }
                    }

                    return xmlDoc.OuterXml;
                }
            }
            catch (Exception ex)
            {
                return "ServerError:" + ex.Message;
            }
        }

        private static string GetValue(XmlNode dataNode, string name)
        {
            var node = dataNode[name];
            return node == null ? string.Empty : node.InnerText;
        }
    }
}
