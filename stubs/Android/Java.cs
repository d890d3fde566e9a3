// Stand-in for Java's URL and stream classes, over .NET's HttpClient and files: only the members that the app calls.
using System.Net.Http;

namespace Java.Net
{
    public class URL
    {
        internal static HttpClient client = new HttpClient();
        string spec;

        public URL(string spec) => this.spec = spec;

        public URLConnection OpenConnection() => new URLConnection { spec = spec };

        public IO.InputStream OpenStream() => new IO.InputStream(client.GetStreamAsync(spec).Result);
    }

    public class URLConnection
    {
        internal string spec;
        HttpResponseMessage response;

        public void Connect() => response = URL.client.GetAsync(spec, HttpCompletionOption.ResponseHeadersRead).Result;

        /// <summary>
        /// Reading this before Connect throws, because response is still null; Java's URLConnection
        /// connects by itself when a header is read.
        /// </summary>
        public int ContentLength => (int)(response.Content.Headers.ContentLength ?? -1);
    }
}

namespace Java.IO
{
    public class InputStream
    {
        internal System.IO.Stream stream;

        public InputStream(System.IO.Stream stream) => this.stream = stream;

        public int Read(byte[] b)
        {
            int count = stream.Read(b, 0, b.Length);
            return count == 0 ? -1 : count;
        }

        public void Close() => stream.Close();
    }

    public class BufferedInputStream : InputStream
    {
        public BufferedInputStream(InputStream input, int size) : base(new System.IO.BufferedStream(input.stream, size)) { }
    }

    public class OutputStream
    {
        protected System.IO.Stream stream;

        public void Write(byte[] b, int off, int len) => stream.Write(b, off, len);

        public void Flush() => stream.Flush();

        public void Close() => stream.Close();
    }

    public class FileOutputStream : OutputStream
    {
        public FileOutputStream(string name) => stream = System.IO.File.Create(name);
    }

    public class File
    {
        string path;

        public File(string path) => this.path = path;

        public override string ToString() => path;
    }
}
