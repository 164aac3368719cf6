using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RssAtomLibrary;
namespace Sunucu
{
    class Program
    {
        static void Main(string[] args)
        {
            // The web HTTP endpoint for Paylasim is added here, at the base address, so that it
            // carries the behavior that writes the feed IcerikOzeti returns as its own type.
            WebServiceHost whost = new WebServiceHost(typeof(Paylasim),new Uri("http://localhost:65001/MakalePaylasimServisi"));
            whost.AddServiceEndpoint(typeof(IPaylasim), new WebHttpBinding(), "").Behaviors.Add(new SyndicationFormatterBehavior());

            whost.Open();
            Console.WriteLine("Servis durumu {0} ", whost.State);
            Console.WriteLine("Host dinlemede...Çıkmak için bir tuşa basınız...");
            // Blocks until Enter is pressed; the service answers requests only while the host
            // stays open.
            Console.ReadLine();
            whost.Close();
        }
    }
}
