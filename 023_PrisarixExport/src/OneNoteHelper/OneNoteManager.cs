/*
 * Drives the OneNote desktop application through its COM interop API to create, fill, replace and
 * delete notebooks, sections and pages by name. One shared instance holds the COM Application
 * object. SetOneNoteApp must run before the other members, because it creates that object and
 * reads the XML namespace used to qualify the elements built here and most queries. Lookups parse
 * GetHierarchy XML: GetObjectId resolves one name at one level, GetIds chains it from notebook to
 * section to page, and GetPageId finds a page by the " - {baseId}" ending of its name. Page bodies
 * come from a list of OEChildrenProperty entries, which SetContent turns into Outline elements
 * before UpdatePageContent sends the page XML back.
 */
using Microsoft.Office.Interop.OneNote;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;
using System.IO;

namespace OneNoteHelper
{
    public class OneNoteManager : IDisposable
    {
        /// <summary>
        /// Created when the type is initialised, but the constructor does nothing, so onenoteApp
        /// and ns stay null until SetOneNoteApp is called on this instance.
        /// </summary>
        private static readonly OneNoteManager instance = new OneNoteManager();
        public static OneNoteManager Instance
        {
            get
            {
                return instance;
            }
        }

        static string notebookIdCache = "";
        static string sectionIdCache = "";

        private Microsoft.Office.Interop.OneNote.Application onenoteApp;
        /// <summary>
        /// Namespace of the root element of OneNote's hierarchy XML. Element names in queries and
        /// in page XML sent back must carry it, or Descendants finds nothing and the built elements
        /// are not recognised.
        /// </summary>
        private XNamespace ns;
        public OneNoteManager()
        {
        }
        public void SetOneNoteApp()
        {
            // Creates the COM object from its class id through Activator, and keeps it in the
            // field that every other call uses.
            onenoteApp = (Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("D7FAC39E-7FF1-49AA-98CF-A1DDD316337E")));
            // Cleared first, so if reading the hierarchy below throws, ns stays null rather than
            // keeping a value read through an earlier application object.
            ns = null;
            GetNamespace();
        }
        private void GetNamespace()
        {
            // Only the notebook-level hierarchy is read, since all that is needed is the namespace
            // of its root element.
            onenoteApp.GetHierarchy(null, HierarchyScope.hsNotebooks, out string doc);
            var xdoc = XDocument.Parse(doc);
            //XML名前空間取得
            ns = xdoc.Root.Name.Namespace;
        }
        /// <summary>
        /// Runs notebook then section in that order, because the section path is built from the
        /// notebook's path. The IDs both calls return are discarded.
        /// </summary>
        public void CrateNotebookAndSection(string notebookName, string sectionName)
        {
            OpenOrCreateNotebook(notebookName);
            OpenOrCreateSection(notebookName, sectionName);
        }
        /// <summary>
        /// Returns the ID of a notebook matched by name or nickname. Otherwise it opens a notebook
        /// under the default notebook folder, for example defaultFolder\Sales for the name "Sales",
        /// then navigates to it.
        /// </summary>
        private string OpenOrCreateNotebook(string notebookName)
        {
            //ノードブックが存在しているかどうか
            XElement targetNotebook = GetNoteBook(notebookName);
            if (targetNotebook != null)
            {
                return targetNotebook.Attribute("ID").Value;
            }

            string path = GetNotebookPath(notebookName);
            // With cftNotebook, OpenHierarchy creates the notebook at that path if none exists
            // there and opens it otherwise.
            onenoteApp.OpenHierarchy(path, string.Empty, out string noteId, CreateFileType.cftNotebook);
            onenoteApp.NavigateTo(noteId);
            return noteId.ToString();
        }
        /// <summary>
        /// Looks the notebook up again, because it may have just been created. It returns "" when
        /// the notebook is missing, and UpdatePage treats that "" as failure.
        /// </summary>
        private string OpenOrCreateSection(string notebookName, string sectionName)
        {
            //セクションが存在しているかどうか
            XElement targetNotebook = GetNoteBook(notebookName);
            if (targetNotebook == null)
            {
                return "";
            }

            // Builds the section file inside the notebook folder, e.g. notebook path "...\Sales"
            // and section "Q1" give "...\Sales\Q1.one". cftSection opens that file or creates it.
            string path = $"{targetNotebook.Attribute("path").Value}\\{sectionName}.one";
            onenoteApp.OpenHierarchy(path, string.Empty, out string sectionId, CreateFileType.cftSection);
            return sectionId.ToString();
        }
        private XElement GetNoteBook(string notebookName)
        {
            //ノートブック一覧の取得
            string status;
            // Read fresh on every call, so notebooks opened since the last call are found.
            onenoteApp.GetHierarchy(null, HierarchyScope.hsNotebooks, out status);

            var doc = XDocument.Parse(status);
            // Takes the namespace from this document instead of the field.
            var ns = doc.Root.Name.Namespace;

            // Falls back to "nickname", as GetObjectId does, for notebooks that have no "name".
            var result = doc.Descendants(ns + "Notebook").Where(n => n.Attribute("name")?.Value == notebookName).FirstOrDefault()
                ?? doc.Descendants(ns + "Notebook").Where(n => n.Attribute("nickname")?.Value == notebookName).FirstOrDefault();
            return result;
        }
        private string GetNotebookPath(string notebookName)
        {
            // Asks OneNote for the default notebook folder from its own settings.
            onenoteApp.GetSpecialLocation(SpecialLocation.slDefaultNotebookFolder, out string defaultPath);
            return Path.Combine(defaultPath, notebookName);
        }
        /// <summary>
        /// Returns without doing anything when the notebook or section name is not found, unlike
        /// GetIds, which throws on a missing notebook. Each call adds a new page, even when a page
        /// with that name already exists.
        /// </summary>
        public void CratePage(string notebookName, string sectionName, string pageName, List<OEChildrenProperty> oeChildrenList)
        {
            var notebookId = GetObjectId(null, HierarchyScope.hsNotebooks, notebookName);
            if (string.IsNullOrEmpty(notebookId))
            {
                return;
            }
            var sectionId = GetObjectId(notebookId, HierarchyScope.hsSections, sectionName);
            if (string.IsNullOrEmpty(sectionId))
            {
                return;
            }
            CreatePageWithOEList(sectionId, pageName, oeChildrenList);
        }
        /// <summary>
        /// CreateNewPage makes a blank page that has a title. A new Page element carrying only that
        /// page's ID, a Title and the built content is then sent through UpdatePageContent, which
        /// applies it to the page with that ID.
        /// </summary>
        private string CreatePageWithOEList(string sectionId, string pageName, List<OEChildrenProperty> oeChildrenList)
        {
            onenoteApp.CreateNewPage(sectionId, out var newPageId, NewPageStyle.npsBlankPageWithTitle);

            XElement newPage = new XElement(ns + "Page");
            newPage.SetAttributeValue("ID", newPageId);
            // Wrapping the title in CDATA keeps characters such as < or & as plain text. A null
            // name gives an empty title.
            newPage.Add(new XElement(ns + "Title", new XElement(ns + "OE", new XElement(ns + "T", new XCData(pageName ?? "")))));

            SetContent(oeChildrenList, ref newPage);

            onenoteApp.UpdatePageContent(newPage.ToString());
            onenoteApp.NavigateTo(newPageId);

            return newPageId;
        }
        /// <summary>
        /// Each run of consecutive entries that have an OEProperty becomes one Outline with one
        /// OEChildren. A run is split into a new Outline where an entry has IsNewOutlineStart. An
        /// entry with a null OEProperty becomes its own Outline holding an HTMLBlock. Example: [A,
        /// B (new start), H (html only), C] gives Outline{A}, Outline{B}, Outline{HTMLBlock H},
        /// Outline{C}.
        /// </summary>
        private void SetContent(List<OEChildrenProperty> oeChildrenList, ref XElement newPage)
        {
            // i is also moved inside the inner loop (i = j), so after a run the loop's own i++
            // lands on the first entry past that run.
            for (var i = 0; i < oeChildrenList.Count; i++)
            {
                if (oeChildrenList[i].OEProperty != null)
                {
                    XElement newOutline = new XElement(ns + "Outline");
                    XElement newOEChildren = new XElement(ns + "OEChildren");
                    for (var j = i; j < oeChildrenList.Count; j++)
                    {
                        if (oeChildrenList[j].OEProperty == null)
                        {
                            break;
                        }
                        // The Any() check stops a run whose first entry also has IsNewOutlineStart
                        // from adding an empty Outline.
                        if (oeChildrenList[j].IsNewOutlineStart && newOEChildren.Elements().Any())
                        {
                            //新しいアウトラインの開始の場合、ここまでのをページに追加して、改めてアウトラインを作る
                            newOutline.Add(newOEChildren);
                            newPage.Add(newOutline);
                            newOutline = new XElement(ns + "Outline");
                            newOEChildren = new XElement(ns + "OEChildren");
                        }
                        OEProperty oeProperty = oeChildrenList[j].OEProperty;
                        XElement newOE = new XElement(ns + "OE");
                        // Attributes are written only when non-empty or non-zero, so OneNote's
                        // defaults apply otherwise. A spacing of exactly 0 is therefore never
                        // written.
                        if (!string.IsNullOrEmpty(oeProperty.Alignment))
                        {
                            newOE.SetAttributeValue("alignment", oeProperty.Alignment);
                        }
                        if (oeProperty.SpaceBefore != 0.0f)
                        {
                            newOE.SetAttributeValue("spaceBefore", oeProperty.SpaceBefore);
                        }
                        if (oeProperty.SpaceAfter != 0.0f)
                        {
                            newOE.SetAttributeValue("spaceAfter", oeProperty.SpaceAfter);
                        }
                        if (oeProperty.SpaceBetween != 0.0f)
                        {
                            newOE.SetAttributeValue("spaceBetween", oeProperty.SpaceBetween);
                        }
                        if (!string.IsNullOrEmpty(oeProperty.Style))
                        {
                            newOE.SetAttributeValue("style", oeProperty.Style);
                        }

                        // Each string in TList becomes a separate T element inside the same OE, in
                        // list order.
                        foreach (string text in oeProperty.TList)
                        {
                            newOE.Add(new XElement(ns + "T", new XCData(text)));
                        }

                        newOEChildren.Add(newOE);
                        // Records the last entry consumed, so the outer loop does not process the
                        // run a second time.
                        i = j;
                    }
                    newOutline.Add(newOEChildren);
                    newPage.Add(newOutline);
                }
                else
                {
                    //htmlをそのまま貼る
                    string content = oeChildrenList[i].HTML;
                    // An HTML-only entry with empty HTML adds nothing to the page.
                    if (!string.IsNullOrEmpty(content))
                    {
                        newPage.Add(new XElement(ns + "Outline", new XElement(ns + "OEChildren", new XElement(ns + "HTMLBlock", new XElement(ns + "Data", new XCData(content ?? ""))))));
                    }
                }
            }
        }
        /// <summary>
        /// GetIds throws when the notebook is not found. Section and page names are passed as "",
        /// so only the notebook ID is used here.
        /// </summary>
        public string GetSections(string notebookName)
        {
            var (notebookId, sectionId, pageId) = GetIds(notebookName, "", "");
            if (string.IsNullOrEmpty(notebookId))
            {
                return "";
            }

            onenoteApp.GetHierarchy(notebookId, HierarchyScope.hsSections, out var sections);
            var sectionsDoc = XDocument.Parse(sections);
            StringBuilder sb = new StringBuilder();
            // Sections in the recycle bin are skipped. The names are joined with no separator, so
            // sections "A" and "B" give "AB".
            foreach (var section in sectionsDoc.Descendants(ns + "Section").Where(n => n.Attribute("isInRecycleBin") == null))
            {
                sb.Append(section.Attribute("name").Value);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Returns whether a page with exactly this name (after removing "&amp;#11;") exists in the
        /// named section. It also reads that page's text.
        /// </summary>
        public bool GetPage(string notebookName, string sectionName, string pageName)
        {
            var (notebookId, sectionId, pageId) = GetIds(notebookName, sectionName, pageName);
            if (string.IsNullOrEmpty(pageId))
            {
                return false;
            }

            string target = GetPageContent(pageId);

            return true;
        }
        /// <summary>
        /// Only T elements inside Outline elements are read, so the title text is left out. The
        /// texts are joined with no separator.
        /// </summary>
        private string GetPageContent(string pageId)
        {
            onenoteApp.GetPageContent(pageId, out var pageContent, PageInfo.piAll);

            var pageDoc = XDocument.Parse(pageContent);
            StringBuilder sb = new StringBuilder();
            foreach (var outline in pageDoc.Descendants(ns + "Outline"))
            {
                foreach (var text in outline.Descendants(ns + "T"))
                {
                    sb.Append(text.Value);
                }
            }

            return sb.ToString();
        }
        /// <summary>
        /// Deletes each page whose numeric tail after its last '-' is not in baseIds. Pages whose
        /// names have no '-' or no number there are kept. It returns false only when the section is
        /// not found.
        /// </summary>
        public bool DeletePageOnIds(string notebookName, string sectionName, List<int> baseIds)
        {
            var (notebookId, sectionId, _) = GetIds(notebookName, sectionName, "");
            if (string.IsNullOrEmpty(sectionId))
            {
                return false;
            }

            //セクション直下のページ（何らかの事情で、sectionId配下に、階層的にページが作られた場合は考慮しない）
            onenoteApp.GetHierarchy(sectionId, HierarchyScope.hsPages, out var pages);
            // The literal "&#11;" is removed from names before comparing, matching how GetObjectId
            // and GetPageId compare names.
            List<string> pageNames = XDocument.Parse(pages).Descendants(ns + "Page").Where(n => n.Attribute("isInRecycleBin") == null).Select(n => n.Attribute("name").Value.Replace("&#11;", "")).ToList();
            foreach (string pageName in pageNames)
            {
                //ページ名の最後にある-以下をIdとして判定
                var index = pageName.LastIndexOf('-');
                if (index != -1)
                {
                    // Substring(index) starts at the '-' itself, which Replace removes. "Report -
                    // 12" gives "- 12", then " 12", then 12 after Trim, and the page is deleted
                    // unless baseIds contains 12.
                    if (int.TryParse(pageName.Substring(index).Replace("-", "").Trim(), out var pageId))
                    {
                        if (!baseIds.Contains(pageId))
                        {
                            // Passes the name with "&#11;" already removed. GetObjectId applies
                            // the same removal, so the lookup still matches.
                            DeletePage(notebookName, sectionName, pageName);
                        }
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Deletes every page in the section, outside the recycle bin, whose name equals the
        /// literal below after "&amp;#11;" is removed. It returns true even when no such page
        /// exists.
        /// </summary>
        public bool DeleteEmptyPage(string notebookName, string sectionName)
        {
            var (notebookId, sectionId, pageId) = GetIds(notebookName, sectionName, "");
            if (string.IsNullOrEmpty(sectionId))
            {
                return false;
            }

            //セクション直下のページ（何らかの事情で、sectionId配下に、階層的にページが作られた場合は考慮しない）
            onenoteApp.GetHierarchy(sectionId, HierarchyScope.hsPages, out var pages);
            List<XElement> newPages = XDocument.Parse(pages).Descendants(ns + "Page").Where(n => n.Attribute("isInRecycleBin") == null).ToList();
            // Total number of attempts per page, the first try included.
            int trial = 10;
            for (int i = 0; i < newPages.Count; i++)
            {
                if (newPages[i].Attribute("name").Value.Replace("&#11;", "") == "無題のページ")
                {
                    for (int j = 0; j < trial; j++)
                    {
                        try
                        {
                            onenoteApp.DeleteHierarchy(newPages[i].Attribute("ID").Value);
                        }
                        catch (Exception ex)
                        {
                            // Only this specific HResult is retried. j < trial - 1 makes the tenth
                            // failure throw instead of leaving the loop silently.
                            if (ex.HResult == -2147418111 && j < trial - 1)
                            {
                                //このエラーコードの場合は再チャレンジ
                                continue;
                            }
                            else
                            {
                                // The new exception keeps only the original message text, not the
                                // original exception object.
                                throw (new Exception("無題のページを削除しようとした時に、エラーが発生しました。\r\n" + ex.Message));
                            }
                        }
                        // Leaves the retry loop after a successful delete.
                        break;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Removes every Outline on the named page by its objectID. The Title is not an Outline, so
        /// it stays.
        /// </summary>
        public bool DeletePageContent(string notebookName, string sectionName, string pageName)
        {
            var (notebookId, sectionId, pageId) = GetIds(notebookName, sectionName, pageName);
            if (string.IsNullOrEmpty(pageId))
            {
                return false;
            }
            onenoteApp.GetPageContent(pageId, out var pageDocContent, PageInfo.piAll);
            var pageDoc = XDocument.Parse(pageDocContent);
            // The outline IDs come from one snapshot taken before any deletion, so the deletions
            // do not change what is being enumerated.
            foreach (var outline in pageDoc.Descendants(ns + "Outline"))
            {
                var outlineId = outline.Attribute("objectID");
                onenoteApp.DeletePageContent(pageId, outlineId.Value.ToString());
            }
            return true;
        }
        /// <summary>
        /// Deletes the first page, outside the recycle bin, whose name matches after "&amp;#11;" is
        /// removed. It returns false when no page matches.
        /// </summary>
        public bool DeletePage(string notebookName, string sectionName, string pageName)
        {
            var (notebookId, sectionId, pageId) = GetIds(notebookName, sectionName, pageName);
            if (string.IsNullOrEmpty(pageId))
            {
                return false;
            }
            onenoteApp.DeleteHierarchy(pageId);
            return true;
        }
        /// <summary>
        /// Deletes the named section, found outside the recycle bin. It returns false when no
        /// section matches.
        /// </summary>
        public bool DeleteSection(string notebookName, string sectionName)
        {
            var (notebookId, sectionId, pageId) = GetIds(notebookName, sectionName, "");
            if (string.IsNullOrEmpty(sectionId))
            {
                return false;
            }

            onenoteApp.DeleteHierarchy(sectionId);
            return true;
        }
        /// <summary>
        /// Returns the ID of the first element of the scope's type, among all descendants under
        /// parentId, whose name matches, or "" when none does. Notebooks match on name and then on
        /// nickname. Sections match the exact name and must not be in the recycle bin. Pages match
        /// after "&amp;#11;" is removed from their name and must not be in the recycle bin.
        /// </summary>
        private string GetObjectId(string parentId, HierarchyScope scope, string objectName)
        {
            string status;
            onenoteApp.GetHierarchy(parentId, scope, out status);
            var doc = XDocument.Parse(status);
            // Only these three scopes are handled. Any other scope throws a plain Exception before
            // the hierarchy is searched.
            string objectType = scope switch { HierarchyScope.hsNotebooks => "Notebook", HierarchyScope.hsPages => "Page", HierarchyScope.hsSections => "Section", _ => throw (new Exception()) };
            XElement obj = null;
            if (scope == HierarchyScope.hsNotebooks)
            {
                //OneNoteのバージョンによって、ここで探す名前が変わる
                //Notebook - name
                //Notebook - nickname(新しいOneNoteでは、nameがない場合がある)
                obj = doc.Descendants(ns + objectType).Where(n => n.Attribute("name")?.Value == objectName).FirstOrDefault();
                if (obj == null)
                {
                    obj = doc.Descendants(ns + objectType).Where(n => n.Attribute("nickname")?.Value == objectName).FirstOrDefault();
                }
            }
            else if (scope == HierarchyScope.hsSections)
            {
                obj = doc.Descendants(ns + objectType).Where(n => n.Attribute("name").Value == objectName && n.Attribute("isInRecycleBin") == null).FirstOrDefault();
            }
            else
            {
                obj = doc.Descendants(ns + objectType).Where(n => n.Attribute("name").Value.Replace("&#11;", "") == objectName && n.Attribute("isInRecycleBin") == null).FirstOrDefault();
            }

            if (obj == null)
            {
                return "";
            }
            return obj.Attribute("ID").Value;
        }
        /// <summary>
        /// A missing notebook throws, with a message telling the user to create the notebook in
        /// OneNote first. A missing section returns (notebookId, "", ""), and a missing page leaves
        /// the third value "". Callers therefore test whichever ID they need.
        /// </summary>
        private (string, string, string) GetIds(string notebookName, string sectionName, string pageName)
        {
            var notebookId = GetObjectId(null, HierarchyScope.hsNotebooks, notebookName);
            if (string.IsNullOrEmpty(notebookId))
            {
                throw (new Exception($"ノートブック名「{notebookName}」が見つかりませんでした。OneNoteでノートブックを作成してから、出力を実行して下さい。"));
            }
            var sectionId = GetObjectId(notebookId, HierarchyScope.hsSections, sectionName);
            if (string.IsNullOrEmpty(sectionId))
            {
                return (notebookId, "", "");
            }
            var pageId = GetObjectId(sectionId, HierarchyScope.hsPages, pageName);
            return (notebookId, sectionId, pageId);
        }
        /// <summary>
        /// A missing notebook throws from GetIds, and a missing section is created. The page is
        /// found by its " - baseId" ending. If there is no such page, a new page is created and
        /// nothing else is done. Otherwise the page's outlines are removed, its title is rewritten
        /// and the new content is added.
        /// </summary>
        public bool UpdatePage(string notebookName, string sectionName, string title, int baseId, List<OEChildrenProperty> oeChildrenList)
        {
            //何だかんだで、保管してある内容がクリアされるのが、若干気になる箇所が他にあったので、
            //処理速度は少々犠牲にして、ちょっとでもクリアされる割合を減らすためにこの仕様とする

            var (notebookId, sectionId, pageId) = GetIds(notebookName, sectionName, "");
            if (string.IsNullOrEmpty(sectionId))
            {
                //セクションがない場合は、作成
                sectionId = OpenOrCreateSection(notebookName, sectionName);
                //Notebook-Section作成に失敗した場合
                if (string.IsNullOrEmpty(sectionId))
                {
                    return false;
                }
            }

            // For title "Report" and baseId 12 this searches for a name ending in " - 12", so any
            // page with that ending matches, whatever its title is.
            pageId = GetPageId(sectionId, baseId);
            if (string.IsNullOrEmpty(pageId))
            {
                //ページがなければ新規に作成して、処理を終了
                _ = CreatePageWithOEList(sectionId, $"{title} - {baseId}", oeChildrenList);
                return true;
            }

            onenoteApp.GetPageContent(pageId, out var pageContent, PageInfo.piAll);

            var pageDoc = XDocument.Parse(pageContent);

            //保管してある内容を削除
            foreach (var outline in pageDoc.Descendants(ns + "Outline"))
            {
                var outlineId = outline.Attribute("objectID");
                onenoteApp.DeletePageContent(pageId, outlineId.Value.ToString());
            }

            // Read again, so the XML sent back reflects the deletions instead of carrying the
            // removed outlines once more.
            onenoteApp.GetPageContent(pageId, out pageContent, PageInfo.piAll);

            pageDoc = XDocument.Parse(pageContent);

            XElement? page = pageDoc.Descendants(ns + "Page").FirstOrDefault();
            // First() throws if the page has no Title with an OE. Pages made by
            // CreatePageWithOEList have one, because they are created with a title.
            XElement title_el = pageDoc.Descendants(ns + "Title").First().Descendants(ns + "OE").First();
            var t = title_el.Descendants(ns + "T").First();
            // ToList takes a copy first, so removing elements does not disturb the enumeration.
            foreach (var text in title_el.Descendants(ns + "T").ToList())
            {
                text.Remove();
            }
            title_el.Add(new XElement(ns + "T", new XCData($"{title} - {baseId}")));

            // The new outlines are appended to the re-read Page element, after its title. The
            // whole document, with its existing IDs, is then sent back as one update.
            SetContent(oeChildrenList, ref page);

            onenoteApp.UpdatePageContent(pageDoc.ToString());

            return true;
        }
        /// <summary>
        /// Returns the ID of the first page under parentId, outside the recycle bin, whose name
        /// (after "&amp;#11;" is removed) ends with " - {baseId}", or "" when no page matches.
        /// </summary>
        private string GetPageId(string parentId, int baseId)
        {
            onenoteApp.GetHierarchy(parentId, HierarchyScope.hsPages, out var status);
            var doc = XDocument.Parse(status);
            XElement element = doc.Descendants(ns + "Page").Where(n => n.Attribute("name").Value.Replace("&#11;", "").EndsWith($" - {baseId}") && n.Attribute("isInRecycleBin") == null).FirstOrDefault();

            if (element == null)
            {
                //存在しない場合は終了
                return "";
            }

            return element.Attribute("ID").Value;
        }
        private void DeleteContent(string pageId, ref XDocument doc)
        {
            foreach (var outline in doc.Descendants(ns + "Outline"))
            {
                var outlineId = outline.Attribute("objectID");
                onenoteApp.DeletePageContent(pageId, outlineId.Value.ToString());
            }
        }
        private void ResetIds()
        {
            notebookIdCache = "";
            sectionIdCache = "";
        }
        private (string, string, string) GetIds_DELETE(string notebookName, string sectionName, string pageName)
        {
            //毎回、IDを呼ぶと、パフォーマンスが低下してしまうため、無駄にIDを呼ばない様にして、使いまわすようにする

            if (string.IsNullOrEmpty(notebookIdCache))
            {
                notebookIdCache = GetObjectId(null, HierarchyScope.hsNotebooks, notebookName);
                if (string.IsNullOrEmpty(notebookIdCache))
                {
                    return ("", "", "");
                }
            }

            if (string.IsNullOrEmpty(sectionIdCache))
            {
                sectionIdCache = GetObjectId(notebookIdCache, HierarchyScope.hsSections, sectionName);
                if (string.IsNullOrEmpty(sectionIdCache))
                {
                    return (notebookIdCache, "", "");
                }
            }

            var pageId = GetObjectId(sectionIdCache, HierarchyScope.hsPages, pageName);
            return (notebookIdCache, sectionIdCache, pageId);
        }
        private XElement GetSection(string sectionName)
        {
            onenoteApp.GetHierarchy(null, HierarchyScope.hsSections, out string doc);
            var xdoc = XDocument.Parse(doc);
            XNamespace ns = xdoc.Root.Name.Namespace;
            var notebookTest = xdoc.Root.Elements(ns + "Notebook")
                .Where(x => x.Attribute("name").Value == "Test")
                .FirstOrDefault();

            if (notebookTest == null)
            {
                Console.WriteLine("Did not find notebook titled 'Test'.  Aborting.");
                return null;
            }

            XElement section;
            if (notebookTest.Elements(ns + "Section").Any())
            {
                section = notebookTest.Elements(ns + "Section").FirstOrDefault();
            }
            else
            {
                Console.WriteLine("No sections found.  Aborting");
                return null;
            }
            return section;
        }
        public void ReleaseComObject()
        {
            try
            {
                // Releases the COM object reference. After this, the other members need
                // SetOneNoteApp again before they can be used. Any exception here is ignored, and
                // the fields keep their values.
                Marshal.FinalReleaseComObject(onenoteApp);
                onenoteApp = null;
                disposedValue = true;
            }
            catch (Exception)
            {

            }
        }

        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
    /// <summary>
    /// Formatting and text for one OE element. Empty strings and zero spacings mean that SetContent
    /// writes no attribute for them.
    /// </summary>
    public class OEProperty
    {
        public string Alignment { get; set; } = "";
        public double SpaceBefore { get; set; }
        public double SpaceAfter { get; set; }
        public double SpaceBetween { get; set; }
        public string Style { get; set; } = "";
        /// <summary>
        /// Each string becomes one T element, in order.
        /// </summary>
        public List<string> TList { get; set; } = new();
    }
    /// <summary>
    /// One entry in SetContent's list. When OEProperty is null, the HTML is used instead, and
    /// IsNewOutlineStart is read only for entries that have an OEProperty.
    /// </summary>
    public class OEChildrenProperty
    {
        public bool IsNewOutlineStart { get; set; }
        public OEProperty OEProperty { get; set; }
        public string HTML { get; set; } = "";
    }
}
