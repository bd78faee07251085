/*
 * Fetches up to five entries from the feed at the configured RSS_URL on a background task and
 * hands them to a list view on the UI thread. ReadRss first tries SyndicationFeed.Load. If that
 * throws, it loads the same URL again as an XmlDocument and parses it as RSS 1.0 (RDF) through
 * getresults. Either path fills a list of RssFeedItem with date, subject and url. A dispatcher
 * callback then stores that list in SettingInfo's RSSFeedList and binds it as the view's
 * ItemsSource. RssInfo and RssItem carry the fallback parser's result.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.ServiceModel.Syndication;
using System.Windows.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Prisarix
{
    class RSSRead
    {
        /// <summary>
        /// The task reads this window's Dispatcher after loading, so it must be set before ReadRss
        /// is called.
        /// </summary>
        public Home tgtWindow { get; set; }
        public void ReadRss(ListView tgtListView)
        {
            // All network and parsing work runs on a thread-pool task, so the caller returns at
            // once; the UI is touched only through the dispatcher at the end.
            Task.Factory.StartNew(() =>
            {
                XmlReader r;
                try
                {
                    r = XmlReader.Create(SettingInfo.GetInstance.RSS_URL);
                }
                catch (Exception)
                {
                    // If the reader cannot be created, the task ends silently and the list view
                    // keeps its current items.
                    return;
                }

                List<RssFeedItem> rssFeedList = new List<RssFeedItem>();
                SyndicationFeed feed = null;

                bool isError = false;
                try
                {
                    feed = SyndicationFeed.Load(r);
                }
                catch (Exception)
                {
                    // A load failure does not end the read; it switches to the RDF path below,
                    // which fetches the URL a second time.
                    isError = true;
                }

                if (isError)
                {
                    RssInfo info;
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        // Any exception here, including one thrown inside getresults for an
                        // unparsable date or link, ends the task without updating the list.
                        doc.Load(SettingInfo.GetInstance.RSS_URL.ToString());
                        info = getresults(doc);
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    int i = 0;
                    foreach (RssItem item in info.Items)
                    {
                        string subject;
                        string url;
                        DateTime date = DateTime.Now;
                        subject = item.Title;
                        url = item.Link.ToString();
                        date = item.Date;
                        rssFeedList.Add(new RssFeedItem()
                        {
                            date = date,
                            subject = subject,
                            url = url
                        });
                        i++;
                        // Only the first five items in document order are kept; the count is
                        // checked after each add.
                        if (i >= 5) break;
                    }
                }
                else
                {
                    // The reader is closed only on this path.
                    r.Close();

                    StringBuilder sb = new StringBuilder();
                    rssFeedList = new List<RssFeedItem>();
                    int i = 0;
                    foreach (SyndicationItem item in feed.Items)
                    {
                        string subject = "";
                        string summary = "";
                        string url = "";
                        subject = item.Title == null ? "" : item.Title.Text;
                        summary = item.Summary == null ? "" : item.Summary.Text;
                        // The item Id is used as the link when it starts with http; otherwise the
                        // first entry of Links supplies it.
                        url = item.Id == null ? "" : item.Id.ToString();
                        if (url.StartsWith("http") == false)
                        {
                            url = item.Links[0].Uri.ToString();
                        }

                        DateTime ExpDate = DateTime.Now;
                        DateTime lastDateTime = item.LastUpdatedTime.DateTime;
                        DateTime publishDateTime = item.PublishDate.DateTime;
                        // The later of the last-updated and publish times becomes the display
                        // date; for example, published at 10:00 and updated at 12:00 gives 12:00.
                        if (lastDateTime >= publishDateTime)
                        {
                            ExpDate = lastDateTime;
                        }
                        else
                        {
                            ExpDate = publishDateTime;
                        }
                        sb.Append(subject + "\n");
                        sb.Append(url + "\n");
                        rssFeedList.Add(new RssFeedItem()
                        {
                            date = ExpDate,
                            subject = subject,
                            url = url
                        });
                        i++;
                        // Same five-item limit as the RDF path.
                        if (i >= 5) break;
                    }


                }

                // ItemsSource belongs to a WPF control and has to be set on the UI thread;
                // InvokeAsync queues the update without blocking this task.
                Action action = () =>
                {
                    SettingInfo.GetInstance.RSSFeedList = rssFeedList;
                    tgtListView.ItemsSource = SettingInfo.GetInstance.RSSFeedList;
                };

                tgtWindow.Dispatcher.InvokeAsync(action);
            });
        }
        /// <summary>
        /// Parses RSS 1.0: the channel's rdf:Seq lists item resources in order, and each one is
        /// matched to the rss:item whose rdf:about equals it, so results follow the Seq order.
        /// </summary>
        static RssInfo getresults(XmlDocument xmlDoc)
        {
            RssInfo info = new RssInfo();
            List<RssItem> itemList = new List<RssItem>();

            // The RSS, RDF and Dublin Core elements are namespaced, so XPath can match them only
            // through these prefixes.
            XmlNamespaceManager ns = new XmlNamespaceManager(xmlDoc.NameTable);
            ns.AddNamespace("rss", "http://purl.org/rss/1.0/");
            ns.AddNamespace("rdf", "http://www.w3.org/1999/02/22-rdf-syntax-ns#");
            ns.AddNamespace("dc", "http://purl.org/dc/elements/1.1/");

            XmlNodeList contentSeqNodes = xmlDoc.SelectNodes(
                "/rdf:RDF/rss:channel/rss:items/rdf:Seq/rdf:li",
                ns);

            // Loop through each Seq node in the RDF document.
            foreach (XmlNode xn in contentSeqNodes)
            {

                // The rdf:resource for the current item is an attribute of
                // the rdf:li node .
                string itemResource =
                    xn.Attributes["resource",
                        "http://www.w3.org/1999/02/22-rdf-syntax-ns#"].Value;

                // Select the item node with the corresponding rdf:about.
                XmlNode itemNode = null;
                // The item list is scanned again for each Seq entry and the first match wins; a
                // Seq entry with no matching item adds nothing.
                foreach (XmlNode candidate in xmlDoc.SelectNodes("/rdf:RDF/rss:item", ns))
                {
                    XmlAttribute about = candidate.Attributes?["about", "http://www.w3.org/1999/02/22-rdf-syntax-ns#"];
                    if (about != null && about.Value == itemResource)
                    {
                        itemNode = candidate;
                        break;
                    }
                }

                if (itemNode != null)
                {
                    // Get the title, link, and date from the matched
                    // item node.
                    XmlNode titleNode = itemNode.SelectSingleNode(
                        "rss:title", ns);
                    XmlNode linkNode = itemNode.SelectSingleNode(
                        "rss:link", ns);
                    XmlNode dateNode = itemNode.SelectSingleNode(
                        "dc:date", ns);

                    // A missing title, link or date node leaves that value as an empty string.
                    string title = String.Empty;
                    string link = String.Empty;
                    string date = String.Empty;

                    if (titleNode != null)
                    {
                        title = titleNode.InnerText;
                    }

                    if (linkNode != null)
                    {
                        link = linkNode.InnerText;
                    }

                    if (dateNode != null)
                    {
                        date = dateNode.InnerText;
                    }

                    // Add the title, link, and date to the items list.
                    RssItem item1 = new RssItem();
                    item1.Title = title;
                    // A date or link that cannot be parsed throws here, and ReadRss's catch around
                    // this call then abandons the whole read.
                    item1.Date = DateTime.Parse(date);
                    item1.Link = new Uri(link);

                    itemList.Add(item1);
                }
            }

            // Assign the array to the Items property of the info structure.
            info.Items = itemList.ToArray();
            // The channel title is read after the items.
            XmlNode n = xmlDoc.SelectSingleNode("/rdf:RDF/rss:channel/rss:title", ns);
            info.Title = n.InnerText;

            return info;
        }
        private static void ValidationCallBack(object sender,
            ValidationEventArgs e)
        {
            Console.WriteLine("Validation Error: {0}", e.Message);
        }

    }

    /// <summary>
    /// Entry stored in RSSFeedList and shown as a row of the list view.
    /// </summary>
    public class RssFeedItem
    {
        public DateTime date { get; set; }
        public string subject { get; set; }

        public string url { get; set; }
    }

    /// <summary>
    /// getresults fills Title and Items only.
    /// </summary>
    public class RssInfo
    {
        public string Title { get; set; }

        public Uri RssUrl { get; set; }

        public RssItem[] Items { get; set; }
    }

    public class RssItem
    {
        public DateTime Date { get; set; }

        public string Title { get; set; }

        public Uri Link { get; set; }
    }


}
