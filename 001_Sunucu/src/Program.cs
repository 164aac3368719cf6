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
            // WebServiceHost adds a web HTTP endpoint for Paylasim at this base address itself, so
            // no endpoint configuration is needed here.
            WebServiceHost whost = new WebServiceHost(typeof(Paylasim),new Uri("http://localhost:65001/MakalePaylasimServisi"));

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
