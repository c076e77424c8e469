/*
 * Reads the version of a ClickOnce deployment manifest by loading the XML at the URI on a
 * thread-pool thread and taking the version attribute of its asm.v1 assemblyIdentity element.
 */
using System;
using System.Xml.Linq;
using System.Threading.Tasks;

namespace RaldeZo
{
    public static class Utils
    {
        public static async Task<Version?> GetClickOnceVersionAsync(string uri)
        {
            string? remoteVersionString = null;

            await Task.Run(() =>
            {
                XElement xdoc = XElement.Load(uri);
                XNamespace asmv1 =
                    "urn:schemas-microsoft-com:asm.v1";
                remoteVersionString = xdoc
                                 .Element(asmv1 + "assemblyIdentity")
                                 .Attribute("version")
                                 .Value;

            }).ConfigureAwait(false);

            // A missing element or attribute throws inside the task, and an unparsable string
            // throws here.
            return new Version(remoteVersionString!);
        }
    }
}
