// Stand-in for Android's views, AndroidX's RecyclerView and Picasso: only the members that the app calls, doing their work on this machine.
using Android.Content;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Xml.Linq;

namespace Android.Views
{
    public class View
    {
        public int Id;
        public Context Context;
        public event EventHandler Click;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public IEnumerable<View> Tree() => new[] { this }.Concat((this as ViewGroup)?.Children.SelectMany(child => child.Tree()) ?? new View[0]);

        public T FindViewById<T>(int id) where T : View => (T)Tree().FirstOrDefault(view => view.Id == id);
    }

    public class ViewGroup : View
    {
        public List<View> Children = new List<View>();
    }

    public class LayoutInflater
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        Context context;

        public static LayoutInflater From(Context context) => new LayoutInflater { context = context };

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            View view = Make(XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources/layout", Resources.Name(context, "Layout", resource) + ".xml")));
            if (attachToRoot)
            {
                root.Children.Add(view);
            }
            // Returns the inflated view even when it was attached; Android's inflate returns root
            // in that case.
            return view;
        }

        View Make(XElement element)
        {
            // A tag with no matching type becomes a plain ViewGroup here, where Android's inflater
            // throws an InflateException.
            Type type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == element.Name.LocalName.Split('.').Last()) ?? typeof(ViewGroup);
            View view = (View)Activator.CreateInstance(type);
            view.Context = context;
            string id = (string)element.Attribute(android + "id");
            if (id != null)
            {
                view.Id = Resources.Value(context, "Id", id.Split('/')[1]);
            }
            foreach (XElement child in element.Elements())
            {
                ((ViewGroup)view).Children.Add(Make(child));
            }
            return view;
        }
    }

    static class Resources
    {
        static Type Kind(Context context, string kind) => context.GetType().Assembly.GetType(context.GetType().Assembly.GetName().Name + ".Resource+" + kind);

        internal static int Value(Context context, string kind, string name) => (int)Kind(context, kind).GetField(name).GetValue(null);

        internal static string Name(Context context, string kind, int value) => Kind(context, kind).GetFields().First(f => (int)f.GetValue(null) == value).Name;
    }
}

namespace Android.Widget
{
    public class TextView : View
    {
        public string Text;
    }

    public class ImageView : View
    {
        public string Picture;

        public void SetImageResource(int resId) => Picture = Resources.Name(Context, "Drawable", resId);
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable { }
}

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        public void SetAdapter(Adapter adapter)
        {
            Children.Clear();
            // Every item gets its own holder and is bound at once with view type 0, whereas the
            // real RecyclerView makes only the visible rows, asks the adapter for view types and
            // recycles holders.
            for (int position = 0; position < adapter.ItemCount; position++)
            {
                ViewHolder holder = adapter.OnCreateViewHolder(this, 0);
                adapter.OnBindViewHolder(holder, position);
                Children.Add(holder.ItemView);
            }
        }

        public int GetChildAdapterPosition(View child) => Children.IndexOf(child);

        public abstract class Adapter
        {
            public abstract int ItemCount { get; }

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
        }

        public abstract class ViewHolder
        {
            public View ItemView;
            public bool IsRecyclable;

            public ViewHolder(View itemView) => ItemView = itemView;
        }
    }
}

namespace Square.Picasso
{
    public class Picasso
    {
        public static Picasso Get() => new Picasso();

        public RequestCreator Load(string path) => new RequestCreator { path = path };
    }

    public class RequestCreator
    {
        internal string path;
        int placeholder, error;

        public RequestCreator Placeholder(int placeholderResId)
        {
            placeholder = placeholderResId;
            return this;
        }

        public RequestCreator Error(int errorResId)
        {
            error = errorResId;
            return this;
        }

        public async void Into(ImageView target)
        {
            target.SetImageResource(placeholder);
            try
            {
                await new HttpClient().GetByteArrayAsync(path);
                target.Picture = path;
            }
            catch (Exception)
            {
                target.SetImageResource(error);
            }
        }
    }
}
