/*
 * Waits for Enter, then loads a syndication feed from a local service endpoint and prints its
 * title, each author's name and email, and each item's id, title and first link.
 */
using System;
using System.Xml;
using System.ServiceModel.Syndication;
using System.Runtime.Serialization.Json;

namespace Istemci
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("RSS içeriğini çekmek için bir tuşa basınız");
            Console.ReadLine();

            XmlReader reader = XmlReader.Create("http://localhost:65001/MakalePaylasimServisi/RssCiktisi");
            SyndicationFeed feed = SyndicationFeed.Load(reader);

            Console.WriteLine(feed.Title.Text);
            foreach (SyndicationPerson author in feed.Authors)
            {
                Console.WriteLine("\t{0} \t {1}", author.Name, author.Email);
            }

            foreach( SyndicationItem item in feed.Items)
            {
                // Links[0] assumes every item carries at least one link; an item with none throws
                // here.
                Console.WriteLine(string.Format("{0} : {1} {2}", item.Id, item.Title.Text, item.Links[0].Uri));
            }
        }
    }
}
