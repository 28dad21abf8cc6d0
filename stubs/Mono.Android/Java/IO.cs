// Stand-in for Android (Xamarin's Mono.Android): java.io as the app uses it.
namespace Java.IO
{
    /// <summary>
    /// Java.Lang.Exception is a System.Exception here, so catch (System.Exception) also catches
    /// this one.
    /// </summary>
    public class IOException : Java.Lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }

    /// <summary>Writes bytes to a file, as java.io.FileOutputStream.</summary>
    public class FileOutputStream : Java.Lang.Object
    {
        readonly System.IO.FileStream stream;

        public FileOutputStream(string name)
        {
            try { stream = new System.IO.FileStream(name, System.IO.FileMode.Create, System.IO.FileAccess.Write); }
            catch (System.Exception e) { throw new FileNotFoundException(name + ": " + e.Message); }
        }

        public void Write(byte[] buffer) { stream.Write(buffer, 0, buffer.Length); }
        public void Close() { stream.Dispose(); }
        protected override void Dispose(bool disposing) { stream.Dispose(); }
    }
}
