// Stand-in for the WRISP2OMMediator SOAP service, which can't be had here: SOAP 1.1 on HttpListener.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace RENVELIN.RD.Cool.SystemInfoLib.Stubs
{
    public class WRISP2OMMediatorService
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly HttpListener Listener = new HttpListener();
        // a ticket's or a record's number is its place here
        public readonly List<XElement> Tickets = new List<XElement>();
        public readonly List<XElement> Invokes = new List<XElement>();

        public WRISP2OMMediatorService(string prefix)
        {
            Listener.Prefixes.Add(prefix);
        }

        public static void Main(string[] args)
        {
            new WRISP2OMMediatorService(args.Length > 0 ? args[0] : "http://localhost:24686/cp/").Start();
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            Listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            Listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext Context;
                try
                {
                    Context = Listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                XElement Call = XDocument.Load(Context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                string Result = Answer(Call);
                XElement Body = Result == null
                    ? new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", "Unknown operation " + Call.Name.LocalName))
                    : new XElement(Call.Name + "Response", new XElement(Call.Name + "Result", Result));
                byte[] Bytes = Encoding.UTF8.GetBytes(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", Body)).ToString());
                Context.Response.StatusCode = Result == null ? 500 : 200;
                Context.Response.ContentType = "text/xml";
                Context.Response.Close(Bytes, false);
            }
        }

        private string Answer(XElement call)
        {
            switch (call.Name.LocalName)
            {
                case "GetTicketNo":
                    Tickets.Add(call);
                    return Tickets.Count.ToString();
                case "SaveEGSPInvoke":
                    Invokes.Add(call);
                    return Invokes.Count.ToString();
            }
            return null;
        }
    }
}
