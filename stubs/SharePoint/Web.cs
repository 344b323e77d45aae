// Stand-in for Microsoft.SharePoint.Client's Web, List, ListItem, Folder, File and User (see
// ClientContext.cs): lists and folders are folders, list items are JSON files, site users are
// read from the site's _siteusers.json.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Microsoft.SharePoint.Client
{
    public class Web : ClientObject
    {
        internal Web(ClientContext context, string path) : base(context, path)
        {
            Folders = new FolderCollection(this);
            SiteUsers = new UserCollection(this);
        }

        public FolderCollection Folders { get; }

        public UserCollection SiteUsers { get; }

        public List GetListByUrl(string webRelativeUrl) => new List(Context, Context.MapPath(webRelativeUrl, Path));
    }

    public class List : ClientObject
    {
        internal List(ClientContext context, string path) : base(context, path)
        {
        }

        /// <summary>
        /// The creation information is ignored, so an item always lands in the list's root folder.
        /// In SharePoint, its FolderUrl and LeafName can place the item in a subfolder.
        /// </summary>
        public ListItem AddItem(ListItemCreationInformation parameters) => new ListItem(this);
    }

    public class ListItemCreationInformation
    {
    }

    public class ListItem : ClientObject
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal ListItem(List list) : base(list.Context, list.Path)
        {
        }

        public int Id { get; private set; }

        public object this[string fieldName]
        {
            get => values.TryGetValue(fieldName, out var value) ? value : null;
            set => values[fieldName] = value;
        }

        /// <summary>
        /// Writes the item to &lt;list folder&gt;/&lt;Id&gt;.json, a new item getting the next Id.
        /// </summary>
        public void Update()
        {
            Context.Enqueue(() =>
            {
                Refresh();
                // A new Id is the highest numbered file plus one, so deleting the last item lets
                // its Id be handed out again. SharePoint never reuses a list item Id.
                if (Id == 0)
                    Id = Directory.GetFiles(Path, "*.json").Select(f => int.TryParse(System.IO.Path.GetFileNameWithoutExtension(f), out var n) ? n : 0).DefaultIfEmpty().Max() + 1;
                values["ID"] = Id;
                System.IO.File.WriteAllText(System.IO.Path.Combine(Path, Id + ".json"), JsonConvert.SerializeObject(values));
            });
        }
    }

    public class FolderCollection
    {
        private readonly Web web;

        internal FolderCollection(Web web)
        {
            this.web = web;
        }

        public Folder GetByUrl(string url) => new Folder(web.Context, web.Context.MapPath(url, web.Path));
    }

    public class Folder : ClientObject
    {
        internal Folder(ClientContext context, string path) : base(context, path)
        {
            Files = new FileCollection();
        }

        public FileCollection Files { get; }

        public File GetFile(string fileName) => new File(Context, System.IO.Path.Combine(Path, fileName));

        internal override void Refresh()
        {
            base.Refresh();
            Files.Count = Directory.GetFiles(Path).Length;
        }
    }

    public class FileCollection
    {
        public int Count { get; internal set; }
    }

    public class File : ClientObject
    {
        internal File(ClientContext context, string path) : base(context, path)
        {
        }

        internal override void Refresh()
        {
            if (!System.IO.File.Exists(Path))
                throw new ServerException($"File not found: {Path}");
        }

        internal override void Delete() => System.IO.File.Delete(Path);
    }

    public class UserCollection : ClientObject, IEnumerable<User>
    {
        private List<User> users = new List<User>();

        internal UserCollection(Web web) : base(web.Context, web.Path)
        {
        }

        internal override void Refresh()
        {
            base.Refresh();
            var file = System.IO.Path.Combine(Path, "_siteusers.json");
            users = System.IO.File.Exists(file) ? JsonConvert.DeserializeObject<List<User>>(System.IO.File.ReadAllText(file)) : new List<User>();
        }

        public IEnumerator<User> GetEnumerator() => users.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class User
    {
        public string LoginName { get; set; }

        public bool IsSiteAdmin { get; set; }
    }
}
