/*
 * Publishes a fixed article feed over WCF's HTTP web programming model, as RSS 2.0 or Atom 1.0.
 * The contract interface maps HTTP GET requests to two operations, and the implementation builds
 * the same in-memory SyndicationFeed on each call. The feed holds two authors, two categories and
 * two items. Only the formatter that wraps the feed differs, and that formatter serializes it into
 * the response. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Syndication;
using System.ServiceModel.Web;

namespace RssAtomLibrary
{
    /// <summary>
    /// The known-type attributes let the serializer handle the concrete Rss20 and Atom10 formatters
    /// returned through the abstract SyndicationFeedFormatter type of IcerikOzeti.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(Rss20FeedFormatter))]
    [ServiceKnownType(typeof(Atom10FeedFormatter))]
    public interface IPaylasim
    {
        /// <summary>
        /// With no UriTemplate, WebGet answers at a path named after the operation, RssCiktisi.
        /// </summary>
        [WebGet()]
        [OperationContract()]
        Rss20FeedFormatter RssCiktisi();

        /// <summary>
        /// The icerikTipi query value binds to the parameter; a request without it passes null.
        /// </summary>
        [WebGet(UriTemplate = "IcerikOzeti?icerikTipi={icerikTipi}")]
        [OperationContract()]
        SyndicationFeedFormatter IcerikOzeti(string icerikTipi);
    }

    public class Paylasim : IPaylasim
    {
        public Rss20FeedFormatter RssCiktisi()
        {
            SyndicationFeed sf = new SyndicationFeed();
            sf.Authors.Add(new SyndicationPerson("ahmet@makaleler.example", "Ahmet Demir", "http://www.makaleler.example"));
            sf.Authors.Add(new SyndicationPerson("mehmet@makaleler.example", "Mehmet Kaya", "http://www.makaleler.example"));
            sf.Categories.Add(new SyndicationCategory(".Net"));
            sf.Categories.Add(new SyndicationCategory("C#"));
            sf.Description = new TextSyndicationContent(".Net ve C# ağırılıklı makaleler", TextSyndicationContentKind.Html);
            sf.Language = "Tr-Tr";
            // Stamped with the local time of each request, so this value changes on every call
            // even though the items do not.
            sf.LastUpdatedTime = DateTime.Now;
            sf.Title = new TextSyndicationContent(".Net ile ilgili Herşey");
            // Each item takes title, content text, alternate link, id and last-updated time, in
            // that order.
            List<SyndicationItem> sis =
                new List<SyndicationItem> {
                    new SyndicationItem("WCF - Front End Service Geliştirmek", "WCF içerisinde içerik yayınlama", 
                        new Uri("http://www.makaleler.example/MakaleGoster.aspx?ID=241"), "1", new DateTime(2008, 1, 30)),
                    new SyndicationItem("Adım Adım State Machine Worflow Geliştirmek", "Finite State Machine nasıl geliştirilir.", 
                        new Uri("http://www.makaleler.example/MakaleGoster.aspx?ID=240"), "2", new DateTime(2008, 1, 15))
                };
            sf.Items = sis;
            return new Rss20FeedFormatter(sf);
        }

        /// <summary>
        /// Builds the same feed as RssCiktisi and picks the output format from the query value.
        /// </summary>
        public SyndicationFeedFormatter IcerikOzeti(string icerikTipi)
        {
            SyndicationFeed sf = new SyndicationFeed();
            sf.Authors.Add(new SyndicationPerson("ahmet@makaleler.example", "Ahmet Demir", "http://www.makaleler.example"));
            sf.Authors.Add(new SyndicationPerson("mehmet@makaleler.example", "Mehmet Kaya", "http://www.makaleler.example"));
            sf.Categories.Add(new SyndicationCategory(".Net"));
            sf.Categories.Add(new SyndicationCategory("C#"));
            sf.Description = new TextSyndicationContent(".Net ve C# ağırılıklı makaleler", TextSyndicationContentKind.Html);
            sf.Language = "Tr-Tr";
            sf.LastUpdatedTime = DateTime.Now;
            sf.Title = new TextSyndicationContent(".Net ile ilgili Herşey");
            List<SyndicationItem> sis =
                new List<SyndicationItem> {
                    new SyndicationItem("WCF - Front End Service Geliştirmek", "WCF içerisinde içerik yayınlama", 
                        new Uri("http://www.makaleler.example/MakaleGoster.aspx?ID=241"), "1", new DateTime(2008, 1, 30)),
                    new SyndicationItem("Adım Adım State Machine Worflow Geliştirmek", "Finite State Machine nasıl geliştirilir.", 
                        new Uri("http://www.makaleler.example/MakaleGoster.aspx?ID=240"), "2", new DateTime(2008, 1, 15))
                };
            sf.Items = sis;
            // The comparison is exact and case-sensitive. "atom" gives Atom 1.0 and "rss" gives
            // RSS 2.0. Any other value, such as "Atom", an empty string or null, returns null
            // instead of a feed.
            if (icerikTipi == "atom")
                return new Atom10FeedFormatter(sf);
            else
                if (icerikTipi == "rss")
                    return new Rss20FeedFormatter(sf);
                else
                    return null;
        }

    }
}
