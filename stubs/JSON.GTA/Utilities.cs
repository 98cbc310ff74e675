// Stand-in for the host program's library JSON.GTA.Utilities (background calls, opening a link, XML
// look-ups): only the members the plug-in calls, written from its callers.
using System;
using System.Diagnostics;
using System.Threading;
using System.Xml;

namespace JSON.GTA.Utilities
{
    public class ThreadProxyCallbackResult
    {
        public object Result { get; internal set; }

        public Exception Error { get; internal set; }

        public bool HasError
        {
            get { return Error != null; }
        }
    }

    /// <summary>
    /// Runs a function on a worker thread and its callback on the caller's synchronization context
    /// (the UI thread in a WPF program), with the result or the exception.
    /// </summary>
    public static class ThreadProxy
    {
        public static void Execute<T, TResult>(Func<T, TResult> func, T arg, Action<ThreadProxyCallbackResult> callback)
        {
            Run(() => func(arg), callback);
        }

        public static void Execute<T1, T2, TResult>(Func<T1, T2, TResult> func, T1 arg1, T2 arg2, Action<ThreadProxyCallbackResult> callback)
        {
            Run(() => func(arg1, arg2), callback);
        }

        static void Run(Func<object> work, Action<ThreadProxyCallbackResult> callback)
        {
            var context = SynchronizationContext.Current ?? new SynchronizationContext();
            ThreadPool.QueueUserWorkItem(state =>
            {
                var result = new ThreadProxyCallbackResult();
                try
                {
                    result.Result = work();
                }
                catch (Exception ex)
                {
                    result.Error = ex;
                }
                context.Post(r => callback((ThreadProxyCallbackResult)r), result);
            });
        }
    }

    public static class ProcessHelper
    {
        /// <summary>
        /// Opens the link with the program the system gives it.
        /// </summary>
        public static void OpenUri(string uri)
        {
            Process.Start(new ProcessStartInfo(uri) { UseShellExecute = true });
        }
    }

    public static class XmlExtensions
    {
        /// <summary>
        /// The text of the first element with the tag, or null when there is none.
        /// </summary>
        public static string GetElementInnerText(this XmlDocument document, string tag)
        {
            var list = document.GetElementsByTagName(tag);
            return list.Count > 0 ? list[0].InnerText : null;
        }

        /// <summary>
        /// The value of the node's attribute, or null when it has none.
        /// </summary>
        public static string GetAttributeValue(this XmlNode node, string name)
        {
            var attribute = node.Attributes == null ? null : node.Attributes[name];
            return attribute == null ? null : attribute.Value;
        }
    }
}
