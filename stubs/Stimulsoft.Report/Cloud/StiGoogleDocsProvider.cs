// Stand-in for the online document service behind the vendor's Google Docs provider, a sign-in
// service. This one keeps each login's documents and collections in memory, for the life of the
// process. The first sign-in of a login opens its account with that password; later sign-ins must give
// the same password. Its URLs are names of its own ("memory:{login}/{id}/..."), and the URLs that come
// from a client are only compared, never fetched.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Stimulsoft.Cloud.GoogleDocs
{
    public class StiDocumentEntry
    {
        public string Title { get; set; }
        public string ContentType { get; set; }
        public string ContentURL { get; set; }
        public string EditURL { get; set; }
        public string SelfURL { get; set; }
        public string EditMediaURL { get; set; }
        public string ResourceId { get; set; }
    }

    public class StiGoogleDocsProvider
    {
        class Account
        {
            public string Password;
            public int LastId;
            public readonly List<Document> Documents = new List<Document>();
        }

        class Document
        {
            public StiDocumentEntry Entry;
            public string ParentURL;
            public bool IsCollection;
            public string Content;
        }

        static readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        Account account;
        string login;

        public bool IsLogged => account != null;

        public void Login(string login, string password)
        {
            if (string.IsNullOrEmpty(login)) throw new ArgumentException("The login is empty.");
            lock (accounts)
            {
                if (!accounts.TryGetValue(login, out var found))
                    accounts.Add(login, found = new Account { Password = password ?? "" });
                if (found.Password != (password ?? "")) throw new UnauthorizedAccessException("Wrong login or password.");
                account = found;
                this.login = login;
            }
        }

        public void Logout()
        {
            account = null;
            login = null;
        }

        /// <summary>Every document and collection, each as an XML fragment: Title, ResourceId, ContentType, the URLs (name-encoded), ParentURL and IsCollection.</summary>
        public List<string> GetDocsForSilverlight()
        {
            lock (accounts)
                return Logged().Documents.Select(document =>
                {
                    var entry = document.Entry;
                    return Element("Title", entry.Title) + Element("ResourceId", entry.ResourceId) + Element("ContentType", entry.ContentType) +
                        Element("ContentURL", XmlConvert.EncodeName(entry.ContentURL)) + Element("EditURL", XmlConvert.EncodeName(entry.EditURL)) +
                        Element("SelfURL", XmlConvert.EncodeName(entry.SelfURL)) + Element("EditMediaURL", XmlConvert.EncodeName(entry.EditMediaURL)) +
                        Element("ParentURL", document.ParentURL == null ? "" : XmlConvert.EncodeName(document.ParentURL)) +
                        Element("IsCollection", document.IsCollection ? "True" : "False");
                }).ToList();
        }

        public StiDocumentEntry Create(StiDocumentEntry parent, string title, bool isCollection)
        {
            lock (accounts)
            {
                var parentURL = parent == null ? null : FindCollection(parent.ContentURL).Entry.ContentURL;
                return Add(title, isCollection, parentURL, isCollection ? null : "").Entry;
            }
        }

        public void Delete(StiDocumentEntry entry)
        {
            lock (accounts)
            {
                var document = Find(entry);
                var documents = Logged().Documents;
                documents.Remove(document);
                if (document.IsCollection) documents.RemoveAll(d => d.ParentURL == document.Entry.ContentURL);
            }
        }

        public string Download(StiDocumentEntry entry)
        {
            lock (accounts)
            {
                var document = Find(entry);
                if (document.IsCollection) throw new InvalidOperationException("\"" + document.Entry.Title + "\" is a collection.");
                return document.Content;
            }
        }

        /// <summary>Replaces the content of an existing document, or with no document makes a new one titled title in the parent collection.</summary>
        public StiDocumentEntry Upload(StiDocumentEntry document, StiDocumentEntry parent, string content, string title)
        {
            lock (accounts)
            {
                if (document != null)
                {
                    var found = Find(document);
                    found.Content = content;
                    return found.Entry;
                }
                var parentURL = parent == null ? null : FindCollection(parent.ContentURL).Entry.ContentURL;
                return Add(title, false, parentURL, content).Entry;
            }
        }

        Account Logged() => account ?? throw new InvalidOperationException("Not logged in.");

        Document Add(string title, bool isCollection, string parentURL, string content)
        {
            if (string.IsNullOrEmpty(title)) throw new ArgumentException("The title is empty.");
            var current = Logged();
            var id = (isCollection ? "folder:" : "document:") + (++current.LastId);
            var url = "memory:" + login + "/" + id;
            var document = new Document
            {
                Entry = new StiDocumentEntry
                {
                    Title = title, ResourceId = id, ContentType = isCollection ? "collection" : "text/xml",
                    ContentURL = url + "/content", EditURL = url + "/edit", SelfURL = url, EditMediaURL = url + "/edit-media"
                },
                ParentURL = parentURL, IsCollection = isCollection, Content = content
            };
            current.Documents.Add(document);
            return document;
        }

        /// <summary>The document that an entry names by one of its URLs, its resource id or else its title.</summary>
        Document Find(StiDocumentEntry entry)
        {
            var documents = Logged().Documents;
            var found = documents.FirstOrDefault(d => Same(d.Entry.ContentURL, entry.ContentURL) || Same(d.Entry.EditURL, entry.EditURL) ||
                    Same(d.Entry.SelfURL, entry.SelfURL) || Same(d.Entry.EditMediaURL, entry.EditMediaURL) || Same(d.Entry.ResourceId, entry.ResourceId))
                ?? documents.FirstOrDefault(d => Same(d.Entry.Title, entry.Title));
            return found ?? throw new InvalidOperationException("The document \"" + entry.Title + "\" is not found.");
        }

        Document FindCollection(string contentURL)
        {
            var found = Logged().Documents.FirstOrDefault(d => d.IsCollection && d.Entry.ContentURL == contentURL);
            return found ?? throw new InvalidOperationException("The collection " + contentURL + " is not found.");
        }

        static bool Same(string value, string other) => !string.IsNullOrEmpty(other) && value == other;

        static string Element(string name, string value)
        {
            var document = new XmlDocument();
            var element = document.CreateElement(name);
            element.InnerText = value ?? "";
            return element.OuterXml;
        }
    }
}
