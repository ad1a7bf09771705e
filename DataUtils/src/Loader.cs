/*
 * Turns streams, files and HTTP responses into objects and back again, either as XML through
 * XmlSerializer or as a custom binary form through each type's own Serialize and Deserialize. File
 * and URL reads both go through GetObjectFromStream, which picks the reader by mode; file saves go
 * through the stream overload of SaveObject. URL requests are asynchronous: RequestObjectFromUrl
 * records the request in a per-type pending slot, and RespCallback decodes the reply and calls
 * back only if that request is still the latest. Failures mostly surface as null or false, usually
 * after a ConsoleProxy log line, rather than as exceptions.
 */
namespace DataUtils
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// CustomBin and CustomBinDesktop both read the type's binary form; CustomBin buffers the whole
    /// stream in memory first, while CustomBinDesktop reads the stream directly.
    /// </summary>
    public enum SerializationMode
    {
        CustomBin,
        Xml,
        CustomBinDesktop
    }

    /// <summary>
    /// Receives the decoded object; for EventList it can also receive null after a failed download.
    /// </summary>
    public delegate void ObjectReceivedDelegate<in T>(T obj) where T:class, ICustomSerializable, new();


    public class Loader
    {


        /// <summary>
        /// One outstanding HTTP request, with the callback and mode used to decode its reply.
        /// Pending is static inside a generic class, so each closed type T has its own slot: a
        /// Route request never displaces an EventList request, but a second Route request replaces
        /// the first.
        /// </summary>
        internal class RequestObject<T> where T : class, ICustomSerializable, new ()
        {
            public static RequestObject<T> Pending;
            public HttpWebRequest HttpRequest;
            public ObjectReceivedDelegate<T> Callback;
            public SerializationMode Mode;
            public RequestObject(HttpWebRequest httpRequest, ObjectReceivedDelegate<T> _callback, SerializationMode _mode)
            {
                HttpRequest = httpRequest;
                Callback = _callback;
                Mode = _mode;
            }
        }

        /// <summary>
        /// Dispatches on mode. The stream is only read here and never disposed, so the caller keeps
        /// ownership; each reader returns null on failure.
        /// </summary>
        public static T GetObjectFromStream<T>(Stream stream, SerializationMode mode = SerializationMode.Xml) where T : class, ICustomSerializable, new()
        {
            T obj = null;
            switch (mode)
            {
                case SerializationMode.CustomBinDesktop:
                    obj = GetCustomBinObjectFromStreamDesktop<T>(stream);
                    break;
                case SerializationMode.CustomBin:
                    obj = GetCustomBinObjectFromStream<T>(stream);
                    break;
                case SerializationMode.Xml:
                    obj = GetXmlObjectFromStream<T>(stream);
                    break;
            }
            return obj;
        }

        /// <summary>
        /// Any exception while opening or decoding returns null; the stream opened here is disposed
        /// in finally whether or not reading succeeded.
        /// </summary>
        public static T GetObjectFromFile<T>(string fileName, SerializationMode mode = SerializationMode.Xml) where T : class, ICustomSerializable, new ()
        {
            T obj = null;
            Stream stream = null;
            try
            {
                stream = FileIOProviderProxy.ReadFileStream(fileName);
                obj = GetObjectFromStream<T>(stream, mode);
            }
            catch (Exception) { return default(T); }
            finally
            {
                if (stream != null)
                    stream.Dispose();
            }    
            return obj;
        }

        // Request files
        public static void RequestObjectFromUrl<T>(string url, ObjectReceivedDelegate<T> callback, SerializationMode mode = SerializationMode.Xml) where T : class, ICustomSerializable, new()
        {
            // Without a callback there is nothing to deliver, so no request is made.
            if (callback == null)
                return;
            try
            {
                string dataType = typeof(T).ToString();
                ConsoleProxy.WriteLine("Loader.request object {0} {1}", dataType, url);
                var httpRequest = WebRequest.Create(new Uri(url)) as HttpWebRequest;
                // A request still pending for the same T is superseded. Clearing its callback
                // keeps the error path from calling it, and aborting makes its RespCallback end in
                // a WebException that is only logged; its finally block leaves the new request's
                // slot alone.
                if (RequestObject<T>.Pending != null)
                {
                    ConsoleProxy.WriteLine("Aborting request...");
                    RequestObject<T>.Pending.Callback = null;
                    RequestObject<T>.Pending.HttpRequest.Abort();
                }
                
                var requestObject = new RequestObject<T>(httpRequest, callback, mode);
                // The new request becomes the latest before the response is started, so
                // RespCallback can tell its reply apart from any older reply still in flight.
                RequestObject<T>.Pending = requestObject;
                httpRequest.BeginGetResponse(new AsyncCallback(RespCallback<T>), requestObject);
            }
            catch (Exception ex)
            {
                ConsoleProxy.WriteLine(ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the file through FileIOProviderProxy, writes through the stream overload and
        /// disposes the stream; an exception while opening or writing is logged with the file name
        /// and gives false.
        /// </summary>
        public static bool SaveObject<T>(T obj, string fileName, SerializationMode mode = SerializationMode.Xml) where T:ICustomSerializable
        {
            bool result = true;
            Stream stream = null;
            try
            {
                stream = FileIOProviderProxy.SaveFileStream(fileName);
                result = SaveObject(obj, stream, mode);
            }
            catch (System.Exception e) { ConsoleProxy.WriteLine(fileName + " create error: " + e.Message + "\n" + e.StackTrace); result = false; }
            finally
            {
                if (stream != null)
                    stream.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Returns the serializer's success flag and leaves the stream open for the caller.
        /// </summary>
        public static bool SaveObject<T>(T obj, Stream stream, SerializationMode mode = SerializationMode.Xml) where T : ICustomSerializable
        {
            bool result = true;
            switch (mode)
            {
                case SerializationMode.CustomBin:
                    result = SaveCustomBinObject(obj, stream);
                    break;
                case SerializationMode.Xml:
                    result = SaveXmlObject(obj, stream);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Completion handler for BeginGetResponse. callError stays true unless a non-null object
        /// was decoded, whether or not that object was delivered, so a successful but outdated
        /// reply is dropped without being logged as a failure.
        /// </summary>
        private static void RespCallback<T>(IAsyncResult asynchronousResult) where T : class, ICustomSerializable, new()
        {
            bool callError = true;
            RequestObject<T> pending = null;
            HttpWebResponse response = null;
            Stream streamResponse = null;
            try
            {
                // State of request is asynchronous.
                pending = (RequestObject<T>)(asynchronousResult.AsyncState);
                // EndGetResponse throws a WebException for an aborted request or an HTTP error
                // status, and the catch below only logs its status.
                response = (HttpWebResponse)pending.HttpRequest.EndGetResponse (asynchronousResult);
                streamResponse = response.GetResponseStream();
                if (streamResponse != null)
                {
                    T obj = GetObjectFromStream<T>(streamResponse, pending.Mode);
                    if (obj != null)
                    {
                        callError = false;
                        
                        if (RequestObject<T>.Pending == pending)
                        {
                            // The last request
                            pending.Callback(obj);
                        }
                    }
            	}
                if (callError)
                {
                    ConsoleProxy.WriteLine("Cannot donwload {0}", typeof(T).ToString());
                }
            }
            catch (WebException e)
            {
                ConsoleProxy.WriteLine (e.Status);
            }
            catch (Exception e)
            {
                ConsoleProxy.WriteLine (e.StackTrace);
            }
            finally
            {
                // Frees the slot only while it still holds this request, so an older reply never
                // clears a newer request's entry.
                if (RequestObject<T>.Pending == pending)
                {
                    RequestObject<T>.Pending = null;
                }
                if (response != null)
                    response.Dispose();
                if (streamResponse != null)
                    streamResponse.Dispose();
            }
            // After a failure only EventList callers are told, by receiving null, and other types
            // get nothing. A superseded request has its callback cleared, so it is skipped here,
            // as is a failure before pending was set.
            if (callError && pending != null && pending.Callback != null)
            {
                if (typeof(T) == typeof (EventList))
                {
                    pending.Callback (default(T));
                }
            }
        }

        #region xml serialization helpers
        /// <summary>
        /// Builds an XmlSerializer for T on each call; if the XML does not match T or the stream
        /// fails, it logs and returns null.
        /// </summary>
        private static T GetXmlObjectFromStream<T>(Stream stream) where T : class, ICustomSerializable, new()
        {
            T obj = null;
            DateTime start = DateTime.Now;
            try
            {
                XmlSerializer serializer = new XmlSerializer (typeof (T));
                DateTime end = DateTime.Now;
                obj = (T)serializer.Deserialize (stream);
            }
            catch (Exception ex) { ConsoleProxy.WriteLine(ex.Message + "\n" + ex.StackTrace); }
            return obj;
        }

        /// <summary>
        /// Serializes with the object's runtime type, so a derived instance writes its own members;
        /// any failure is logged and gives false.
        /// </summary>
        private static bool SaveXmlObject (Object obj, Stream stream)
        {
            bool result = true;
            try
            {
                XmlSerializer s =  new XmlSerializer (obj.GetType());
                s.Serialize (stream, obj);                
            }
            catch (Exception ex) { ConsoleProxy.WriteLine(ex.Message + "\n" + ex.StackTrace); result = false; }
            return result;

        }

        #endregion
        /// <summary>
        /// Reads the binary form straight from the caller's stream. The reader is not disposed, so
        /// the stream stays open; an exception is logged and gives null.
        /// </summary>
        private static T GetCustomBinObjectFromStreamDesktop<T>(Stream stream) where T : class, ICustomSerializable, new()
        {
            DateTime start = DateTime.Now;
            var obj = Activator.CreateInstance<T>();
            try
            {
                BinaryReader br = new BinaryReader(stream);
                // A stream that does not read whole gives no object, as a failure does
                if (!obj.Deserialize(br))
                    obj = default(T);
            }
            catch (Exception ex) { ConsoleProxy.WriteLine(ex.Message + "\n" + ex.StackTrace); return default(T); }
            return obj;
        }

        /// <summary>
        /// The whole stream is copied into memory first, so network streams without a length can
        /// be read too.
        /// </summary>
        private static T GetCustomBinObjectFromStream<T>(Stream stream) where T : class, ICustomSerializable, new()
        {
            DateTime start = DateTime.Now;
            var obj = Activator.CreateInstance<T>();
            try
            {
                // Position must be reset to 0 after CopyTo, otherwise the reader would start at
                // the end of the copy and find no data.
                var mstream = new MemoryStream();
                stream.CopyTo(mstream);
                mstream.Position = 0;
                BinaryReader br = new BinaryReader(mstream);
                // A stream that does not read whole gives no object, as a failure does
                if (!obj.Deserialize(br))
                    obj = default(T);
                // Disposing the reader also closes the memory stream; the caller's stream is not
                // touched.
                br.Dispose();
                mstream.Dispose();
            }
            catch (Exception ex) { ConsoleProxy.WriteLine(ex.Message + "\n" + ex.StackTrace); return default(T); }
            return obj;
        }

        /// <summary>
        /// The writer is left undisposed because disposing a BinaryWriter would close its stream,
        /// which the caller owns and disposes.
        /// </summary>
        private static bool SaveCustomBinObject<T>(T obj, Stream stream) where T : ICustomSerializable
        {
            bool result = true;
            try
            {
                BinaryWriter bw = new BinaryWriter(stream);
                obj.Serialize(bw);
            }
            catch (Exception ex) { ConsoleProxy.WriteLine(ex.Message + "\n" + ex.StackTrace); result = false; }
            return result;
        }

    }
}
