/*
 * Builds a small in-memory syndication feed with two articles, then writes that same feed out
 * twice: once as Atom 1.0 and once as RSS 2.0, each into its own XML file in the working
 * directory. Both formatters wrap the one feed object, so the two files carry the same content in
 * different formats.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel.Syndication;

namespace SyndicationFormatlama {
    class Program {
        static void Main(string[] args) {
            #region Test Verisi Oluşturmak
            SyndicationFeed feed = new SyndicationFeed("Makaleler", "Ornek Yazar .Net Makaleleri", new Uri("http://www.makaleler.example"));
            feed.Authors.Add(new SyndicationPerson("yazar@makaleler.example"));
            feed.Categories.Add(new SyndicationCategory(".Net Teknolojileri"));
            feed.Language = "TR-TR";
            feed.LastUpdatedTime = DateTime.Now;

            Collection<SyndicationItem> items = new Collection<SyndicationItem>();
            // The constructor takes title, content, link, id and last-updated time in that order;
            // the ids "1" and "2" tell the items apart.
            items.Add(new SyndicationItem("WCF - Front End Service Geliştirmek", "WCF içerisinde içerik yayınlama", new Uri("http://www.makaleler.example/MakaleGoster.aspx?ID=241"), "1", new DateTime(2008, 1, 30)));
            items.Add(new SyndicationItem("Adım Adım State Machine Worflow Geliştirmek", "Finite State Machine nasıl geliştirilir.", new Uri("http://www.makaleler.example/MakaleGoster.aspx?ID=240"), "2", new DateTime(2008, 1, 15)));
            feed.Items = items;
            #endregion

            Atom10FeedFormatter atomFormat = feed.GetAtom10Formatter();
            Rss20FeedFormatter rssFormat = feed.GetRss20Formatter();

            #region Çıktı Dosyaları Yaratmak
            // Dosya Çıktısını Alın
            System.Xml.XmlWriter atomOut = System.Xml.XmlWriter.Create("MakalelerAtom.xml");
            atomFormat.WriteTo(atomOut);
            // Closing flushes the buffered writer; skipping it can leave the file truncated.
            atomOut.Close();

            System.Xml.XmlWriter rssOut = System.Xml.XmlWriter.Create("MakalelerRss.xml");
            rssFormat.WriteTo(rssOut);
            rssOut.Close();
            #endregion
        }
    }
}
