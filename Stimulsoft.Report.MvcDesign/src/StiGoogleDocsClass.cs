/*
 * Handles XML requests from a client against a Google Docs store: listing, creating a collection,
 * deleting, downloading and uploading. ParseClientRequest loads the request, reads the root's type
 * attribute and hands the root element to one handler. Each handler reads credentials and item
 * fields from child elements, logs in on a new StiGoogleDocsProvider, makes one provider call and
 * logs out. Success comes back as an XML string rooted at a GoogleDocs element, and failure as
 * text that starts with "ServerError:" followed by the message.
 */
namespace Stimulsoft.Report.MvcDesign
{
    using System;
    using System.IO;
    using System.Text;
    using Stimulsoft.Base;
    using System.Xml;
    using Stimulsoft.Cloud.GoogleDocs;
    using System.Collections.Generic;
    
    internal class StiGoogleDocsClass
    {
        /// <summary>
        /// Returns either an XML string or a "ServerError:" message; the type match is
        /// case-sensitive, and an unknown type falls through to the fixed error text.
        /// </summary>
        public static string ParseClientRequest(string stringData)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities that the request
            // names.
            doc.XmlResolver = null;
            doc.LoadXml(stringData);

            // LastChild is the root element, which comes after any XML declaration; a root without
            // a type attribute throws here instead of returning the error text.
            switch (doc.LastChild.Attributes["type"].Value)
            {
                case "GetDocs": return GetDocs(doc.LastChild);
                case "CreateCollection": return CreateCollection(doc.LastChild);
                case "Delete": return Delete(doc.LastChild);
                case "Download": return Download(doc.LastChild);
                case "Upload": return Upload(doc.LastChild);
            }

            return "ServerError:Wrong GoogleDocs request.";
        }

        /// <summary>
        /// Lists documents; each string from the provider is inserted as raw markup inside its own
        /// Value element.
        /// </summary>
        private static string GetDocs(XmlNode dataNode)
        {
            string login = string.Empty;
            string password = string.Empty;

            // Unrecognised child elements are ignored, and a repeated element overwrites the value
            // read before it.
            foreach (XmlNode node in dataNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Login": login = node.InnerText; break;
                    // The client sends the password as Base64 of its UTF-8 bytes; invalid Base64
                    // throws FormatException out of this method, because this runs before the try
                    // block.
                    case "Password": password = Encoding.UTF8.GetString(Convert.FromBase64String(node.InnerText)); break;
                }
            }

            // A new provider per request means every request logs in again with the credentials it
            // carries.
            var provider = new StiGoogleDocsProvider();
            List<string> sendResult = null;
            string error = null;

            // Exceptions from login or from the provider call become the error text instead of
            // propagating.
            try
            {
                provider.Login(login, password);

                // Login can return without throwing and still leave IsLogged false; that case is
                // reported as "Login failed."
                if (provider.IsLogged)
                {
                    sendResult = provider.GetDocsForSilverlight();
                    provider.Logout();
                }
                else
                {
                    error = "Login failed.";
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            

            if (error == null)
            {
                // Builds an utf-8 declaration followed by a GoogleDocs root; every handler answers
                // with this same shape.
                var xmlDoc = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                xmlDoc.AppendChild(xmldecl);

                XmlElement data = xmlDoc.CreateElement("GoogleDocs");
                xmlDoc.AppendChild(data);

                foreach (string itemResult in sendResult)
                {
                    var item = xmlDoc.CreateElement("Value");
                    // InnerXml parses the string, so each item must be well-formed markup rather
                    // than plain text.
                    item.InnerXml = itemResult;
                    data.AppendChild(item);
                }

                return xmlDoc.OuterXml;
            }
            // The message is appended unchanged, for example "ServerError:Login failed.".
            return "ServerError:" + error;
        }

        /// <summary>
        /// Creates a collection named by Title, with ContentURL as its parent, and returns the new
        /// entry's ResourceId.
        /// </summary>
        private static string CreateCollection(XmlNode dataNode)
        {
            string login = string.Empty;
            string password = string.Empty;
            string collectionTitle = string.Empty;
            string parentFolderId = string.Empty;

            foreach (XmlNode node in dataNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Login": login = node.InnerText; break;
                    case "Password": password = Encoding.UTF8.GetString(Convert.FromBase64String(node.InnerText)); break;
                    case "Title": collectionTitle = node.InnerText; break;
                    // URL values arrive escaped in XmlConvert name encoding; DecodeName turns
                    // _xHHHH_ sequences back into their characters.
                    case "ContentURL": parentFolderId = XmlConvert.DecodeName(node.InnerText); break;
                }
            }

            var provider = new StiGoogleDocsProvider();
            StiDocumentEntry resultDoc = null;
            string error = null;

            try
            {
                provider.Login(login, password);

                if (provider.IsLogged)
                {
                    StiDocumentEntry parentDoc = null;
                    // An empty ContentURL leaves parentDoc null, so Create receives null as the
                    // parent.
                    if (!string.IsNullOrEmpty(parentFolderId))
                    {
                        parentDoc = new StiDocumentEntry();
                        parentDoc.ContentURL = parentFolderId;
                    }

                    resultDoc = provider.Create(parentDoc, collectionTitle, true);
                    provider.Logout();
                }
                else
                {
                    error = "Login failed.";
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            
            if (error == null)
            {
                var xmlDoc = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                xmlDoc.AppendChild(xmldecl);

                XmlElement data = xmlDoc.CreateElement("GoogleDocs");
                xmlDoc.AppendChild(data);

                var item = xmlDoc.CreateElement("ResourceId");
                item.InnerText = resultDoc.ResourceId;
                data.AppendChild(item);

                return xmlDoc.OuterXml;
            }
            return "ServerError:" + error;
        }

        /// <summary>
        /// Deletes the entry described by Title, EditURL and SelfURL; on success the reply is an
        /// empty GoogleDocs element.
        /// </summary>
        private static string Delete(XmlNode dataNode)
        {
            string login = string.Empty;
            string password = string.Empty;
            var delItem = new StiDocumentEntry();

            foreach (XmlNode node in dataNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Login": login = node.InnerText; break;
                    case "Password": password = Encoding.UTF8.GetString(Convert.FromBase64String(node.InnerText)); break;
                    case "Title": delItem.Title = node.InnerText; break;
                    case "EditURL": delItem.EditURL = XmlConvert.DecodeName(node.InnerText); break;
                    case "SelfURL": delItem.SelfURL = XmlConvert.DecodeName(node.InnerText); break;
                }
            }

            var provider = new StiGoogleDocsProvider();
            string error = null;

            try
            {
                provider.Login(login, password);

                if (provider.IsLogged)
                {
                    provider.Delete(delItem);
                    provider.Logout();
                }
                else
                {
                    error = "Login failed.";
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            
            if (error == null)
            {
                var xmlDoc = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                xmlDoc.AppendChild(xmldecl);

                XmlElement data = xmlDoc.CreateElement("GoogleDocs");
                xmlDoc.AppendChild(data);

                return xmlDoc.OuterXml;
            }
            return "ServerError:" + error;
        }

        /// <summary>
        /// Downloads the entry given by Title, ContentType and ContentURL, and returns the
        /// provider's string as child markup of GoogleDocs.
        /// </summary>
        private static string Download(XmlNode dataNode)
        {
            string login = string.Empty;
            string password = string.Empty;
            var item = new StiDocumentEntry();

            foreach (XmlNode node in dataNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Login": login = node.InnerText; break;
                    case "Password": password = Encoding.UTF8.GetString(Convert.FromBase64String(node.InnerText)); break;
                    case "Title": item.Title = node.InnerText; break;
                    case "ContentType": item.ContentType = node.InnerText; break;
                    case "ContentURL": item.ContentURL = XmlConvert.DecodeName(node.InnerText); break;
                }
            }

            var provider = new StiGoogleDocsProvider();
            string sendResult = null;
            string error = null;

            try
            {
                provider.Login(login, password);

                if (provider.IsLogged)
                {
                    sendResult = provider.Download(item);
                    provider.Logout();
                }
                else
                {
                    error = "Login failed.";
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            
            if (error == null)
            {
                var xmlDoc = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                xmlDoc.AppendChild(xmldecl);

                XmlElement data = xmlDoc.CreateElement("GoogleDocs");
                // The downloaded string is parsed here, so it must be a well-formed XML fragment.
                data.InnerXml = sendResult;
                xmlDoc.AppendChild(data);

                return xmlDoc.OuterXml;
            }
            return "ServerError:" + error;
        }

        /// <summary>
        /// Uploads Content, passing ContentURL as the parent entry and Title as the last argument
        /// to the provider's Upload.
        /// </summary>
        private static string Upload(XmlNode dataNode)
        {
            string login = string.Empty;
            string password = string.Empty;
            string collectionTitle = string.Empty;
            string content = string.Empty;
            string contentUrl = string.Empty;
            string docTitle = string.Empty;
            string resourceId = string.Empty;
            string editUrl = string.Empty;
            string selfUrl = string.Empty;
            string editMediaUrl = string.Empty;

            foreach (XmlNode node in dataNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Login": login = node.InnerText; break;
                    case "Password": password = Encoding.UTF8.GetString(Convert.FromBase64String(node.InnerText)); break;
                    case "Title": collectionTitle = node.InnerText; break;
                    case "Content": content = node.InnerText; break;
                    case "ContentURL": contentUrl = XmlConvert.DecodeName(node.InnerText); break;
                    case "DocTitle": docTitle = node.InnerText; break;
                    case "ResourceId": resourceId = node.InnerText; break;
                    case "EditURL": editUrl = XmlConvert.DecodeName(node.InnerText); break;
                    case "SelfURL": selfUrl = XmlConvert.DecodeName(node.InnerText); break;
                    case "EditMediaURL": editMediaUrl = XmlConvert.DecodeName(node.InnerText); break;
                }
            }

            StiDocumentEntry parentItem = null;
            // An empty ContentURL leaves parentItem null.
            if (contentUrl.Length > 0)
            {
                parentItem = new StiDocumentEntry();
                parentItem.ContentURL = contentUrl;
            }

            StiDocumentEntry uploadItem = null;
            // The entry fields are used only when DocTitle is non-empty; a ResourceId sent without
            // a DocTitle is dropped, and Upload receives null as the item.
            if (docTitle.Length > 0)
            {
                uploadItem = new StiDocumentEntry();
                uploadItem.Title = docTitle;
                uploadItem.ResourceId = resourceId;
                uploadItem.EditURL = editUrl;
                uploadItem.SelfURL = selfUrl;
                uploadItem.EditMediaURL = editMediaUrl;
            }

            var provider = new StiGoogleDocsProvider();
            string error = null;

            try
            {
                provider.Login(login, password);

                if (provider.IsLogged)
                {
                    uploadItem = provider.Upload(uploadItem, parentItem, content, collectionTitle);
                    provider.Logout();
                }
                else
                {
                    error = "Login failed.";
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            

            // Success returns only an empty GoogleDocs element.
            if (error == null)
            {
                var xmlDoc = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                xmlDoc.AppendChild(xmldecl);

                XmlElement data = xmlDoc.CreateElement("GoogleDocs");
                xmlDoc.AppendChild(data);

                return xmlDoc.OuterXml;
            }
            return "ServerError:" + error;
        }
    }
}
