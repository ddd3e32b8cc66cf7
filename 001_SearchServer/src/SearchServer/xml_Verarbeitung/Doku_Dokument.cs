/*
 * Parses an XML command document and applies its sections in a fixed order: structure definitions,
 * structure relations, data inserts, data updates and data deletes. Each Apply method either works
 * on an XmlDocument it is given or loads one from its string argument, recording a load failure
 * under a ServerError code and returning an empty string. New and rewritten records (Neuronen) are
 * first collected in the shared PendingNeurons list under handles reserved from
 * Neuronen.NeuroCounter. The caller then resets the counter to its earlier value and appends the
 * pending records in ascending handle order. Updates do not edit a stored record in place: they
 * reserve a fresh handle, mark the old record deleted and repoint father and child links and index
 * terms to the new handle.
 */
namespace DalbeLia.SearchServer
{
    using System;
    using System.Collections;
    using System.Xml;

    public class XmlDataImporter
    {
        /// <summary>
        /// Records built during one insert or update element, keyed by their reserved handle.
        /// Because it is a SortedList, GetByIndex walks them in ascending handle order, so a parent
        /// (reserved before its children) is appended before them. Adding a handle that is already
        /// present throws ArgumentException, and the list must be cleared after each flush so the
        /// next element starts empty.
        /// </summary>
        static public SortedList PendingNeurons = new SortedList();
        /// <summary>
        /// Document type given to records created by InsertDataNode unless their element has a type
        /// attribute. ApplyInsertData resets it to 0 for each InsertData element and sets it from
        /// an InsertDefaultProps doctype child; ApplyDeleteData also resets it.
        /// </summary>
        static public short DefaultDocType = 0;


        /// <summary>
        /// ImportXml
        /// </summary>
        /// <param name="s"></param>
        /// <param name="lexx"></param>
        /// <returns></returns>
        static public string ImportXml(string s, Wordlist lexx)
        {
            // Holds the result of each stage in turn. Only the value of the last stage,
            // ApplyDeleteData, is returned.
            string Res = "";
            XmlDocument xDoc = new XmlDocument();
            // With no resolver, XmlDocument does not fetch external DTDs or entities while
            // loading.
            xDoc.XmlResolver = null;
            // In debug mode the argument is passed to Load, which treats it as a file path or URI;
            // otherwise it is passed to LoadXml, which treats it as the XML text itself. The two
            // modes report failures under different codes (832 and 833).
            if (ServerError.IsDebugMode == true)
            {
                try
                {
                    xDoc.Load(s);
                }
                catch (Exception e)
                {
                    ServerError.SetError(832, e.Message);
                    // On a load failure no stage runs and the caller gets an empty string; the
                    // reason is left in ServerError.
                    return "";
                }
            }
            else
            {
                try
                {
                    xDoc.LoadXml(s);
                }
                catch (Exception e)
                {
                    ServerError.SetError(833, e.Message);
                    return "";
                }
            }
            /*Start*/
            Res = ApplyStructDefinitions("", xDoc); 
            // Definitions must run before relations and data so that the structure and variant
            // names those stages look up already exist. Every stage receives the loaded xDoc, so
            // none of them reloads the string. ApplyInsertData clears ServerError at its start, so
            // errors recorded by the two structure stages are not visible afterwards.
            Res = ApplyStructRelations("", xDoc);
            Res = ApplyInsertData("", xDoc, lexx);
            Res = ApplyUpdateData("", xDoc, lexx);
            Res = ApplyDeleteData("", xDoc, lexx);
            /*Ende*/

            return Res;
        }

        /// <summary>
        /// ApplyStructRelations
        /// </summary>
        /// <param name="s"></param>
        /// <param name="xd"></param>
        /// <returns></returns>
        static public string ApplyStructRelations(string s, XmlDocument xd)
        {
            
            // Returned unchanged, so a successful run yields an empty string, the same value a
            // load failure returns.
            string Res = "";
            XmlDocument xDoc;
            bool docok = false;
            // A null document means the caller passed raw input in s, which is loaded here;
            // otherwise the given document is used as is.
            if (xd == null)
            {
                xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
            }
            else
            {
                xDoc = xd;
                docok = true;
            }
            if (docok == false)
            {
                if (ServerError.IsDebugMode == true)
                {
                    try
                    {
                        xDoc.Load(s);
                    }
                    catch (Exception e)
                    {
                        ServerError.SetError(812, e.Message);
                        return "";
                    }
                }
                else
                {
                    try 
                    {
                        xDoc.LoadXml(s);
                    }
                    catch (Exception e)
                    {
                        ServerError.SetError(813, e.Message);
                        return "";
                    }
                    
                }
            }
            // GetElementsByTagName below searches all descendants of the root, so
            // InsertStructRelation elements are found at any depth.
            XmlElement root = xDoc.DocumentElement;		
            XmlNodeList nl;
            XmlNode nod;
            int i;
            nl = root.GetElementsByTagName("InsertStructRelation");

            for (i = 0; i < nl.Count; i++)
            {
                nod = nl.Item(i);
                // Only the first child of each InsertStructRelation is processed; it is expected
                // to hold the from and to elements. A command with no children is skipped.
                if (nod.HasChildNodes == true)
                {
                    ApplyRelationPair(nod.FirstChild, -1);
                }
            }
            // Relations change the structure graph, so the depth flag is raised for whatever code
            // recomputes structure depth.
            Settings.IsStructureDepthDirty = true;
            return Res;
        }

        /// <summary>
        /// ApplyRelationPair
        /// </summary>
        /// <param name="xmlnod"></param>
        /// <param name="father"></param>
        /// <returns></returns>
        static public int ApplyRelationPair(XmlNode xmlnod, int father)
        {
            // Receives the text of the last child named from (any letter case). Empty if there is
            // none, in which case the Split below gives a one-element array.
            string Strfrom = "";
            int rc = 0;
            int nStrukt_from=-1, nStrukt_to=-1;
            int nStrukt_from_sub = -1, nStrukt_to_sub = -1;
            string[] StrArr;

            string Strto = "";
            for (int i = 0; i < xmlnod.ChildNodes.Count; i++)
            {
                // Names are compared in lower case, so From, FROM and from all match; other
                // children are ignored.
                string childname = xmlnod.ChildNodes[i].Name;
                switch (childname.ToLower())
                {
                    case "from":
                        Strfrom = xmlnod.ChildNodes[i].InnerText;
                        break;
                    case "to":
                        Strto = xmlnod.ChildNodes[i].InnerText;
                        break;
                    default:
                        break;
                }

            }

            /*From - Struktur und occurency suchen*/
            StrArr = Strfrom.Split(new char[] {'.'});
            // The text has the form Struct.Variant; for example "Order.Lines" splits into
            // {"Order", "Lines"}. Text without a dot leaves StrArr with one element, and reading
            // StrArr[1] then throws IndexOutOfRangeException.
            nStrukt_from = StructNodes.FindNodeIndex(StrArr[0]);

            nStrukt_from_sub = StructNodes.FindVariantIndex(nStrukt_from, StrArr[1]);
            // An unknown structure or variant is recorded as error 814; the method does not return
            // here.
            if (nStrukt_from == -1 || nStrukt_from_sub == -1)
            {
                ServerError.SetError(814, Strfrom + " not a known Struct.");
            }


            /*To - Struktur und occurency suchen*/
            StrArr = Strto.Split(new char[] { '.' });
            // The to side is resolved the same way as the from side, by structure name and then
            // variant name.
            nStrukt_to = StructNodes.FindNodeIndex(StrArr[0]);
            
            nStrukt_to_sub = StructNodes.FindVariantIndex(nStrukt_to, StrArr[1]);
            if (nStrukt_to == -1 || nStrukt_to_sub == -1)
            {
                ServerError.SetError(814, Strto + " not a known Struct.");
            }

            // Relations are stored as index strings, not names: with the target structure at index
            // 3 and its variant at 2, the source gets "3.2". The reverse call stores the source
            // pair on the target, so the link can be followed both ways.
            StructNodes.AddRelation(nStrukt_from, nStrukt_from_sub, nStrukt_to.ToString() + "." + nStrukt_to_sub.ToString());
            StructNodes.AddReverseRelation(nStrukt_to, nStrukt_to_sub, nStrukt_from.ToString() + "." + nStrukt_from_sub.ToString());

            // Always 0; callers do not use the value.
            return rc;
        }


        /// <summary>
        /// ApplyStructDefinitions
        /// </summary>
        /// <param name="s"></param>
        /// <param name="xd"></param>
        /// <returns></returns>
        static public string ApplyStructDefinitions(string s, XmlDocument xd)
        {
            // Stays empty; this stage returns no data.
            string Res = "";
            XmlDocument xDoc;
            bool docok = false;
            // Same loading rule as the other Apply methods: a null document means s is loaded
            // here, in debug mode via Load and otherwise via LoadXml.
            if (xd == null)
            {
                xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
            }
            else
            {
                xDoc = xd;
                docok = true;
            }
            if (docok == false)
            {
                if (ServerError.IsDebugMode == true)
                {
                    try
                    {
                        xDoc.Load(s);
                    }
                    catch (Exception e)
                    {
                        ServerError.SetError(822, e.Message);
                        return "";
                    }
                }
                else
                {
                    try
                    {
                        xDoc.LoadXml(s);
                    }
                    catch (Exception e)
                    {
                        ServerError.SetError(823, e.Message);
                        return "";
                    }

                }
            }
            XmlElement root = xDoc.DocumentElement;
            XmlNodeList nl;
            XmlNode nod;
            int i;
            // Each InsertStruct element carries one structure definition as its first child.
            nl = root.GetElementsByTagName("InsertStruct");

            for (i = 0; i < nl.Count; i++)
            {
                nod = nl.Item(i);
                if (nod.HasChildNodes == true)
                {
                    // The child element's name becomes the structure name and the names of its own
                    // children become the variants.
                    RegisterStructNode(nod.FirstChild, -1);
                }
            }
            // New structures and variants change structure depth, so the flag is raised.
            Settings.IsStructureDepthDirty = true;
            return Res;
        }

        /// <summary>
        /// RegisterStructNode
        /// </summary>
        /// <param name="xmlnod"></param>
        /// <param name="father"></param>
        /// <returns></returns>
        static public int RegisterStructNode(XmlNode xmlnod, int father)
        {
            int rc = 0;
            int nstruct;
            
            // The element name itself is the structure name, taken without stripping prefixes or
            // '#'.
            string structRoot = xmlnod.Name;
            nstruct = StructNodes.FindNodeIndex(structRoot);
            // A known structure is reused, so repeating a definition only adds variants it did not
            // have yet.
            if (nstruct < 0) //neue Struktur
            {
                // New structure created with fixed arguments; the element name is used for both
                // name arguments.
                nstruct = StructNodes.AddNode(1, 1, false, "ja", 1, structRoot, structRoot, false);
                
            }

            // Every child node registers a variant, including text and whitespace nodes, whose
            // Name is "#text".
            for (int i = 0; i < xmlnod.ChildNodes.Count; i++)
            {
                string strocc = xmlnod.ChildNodes[i].Name;
                int occ = StructNodes.FindVariantIndex(nstruct, strocc);
                // Existing variants are left alone, so duplicate child names produce a single
                // variant.
                if (occ < 0) //neue Occurence
                {
                    StructNodes.AddVariant(nstruct, strocc);
                    occ = StructNodes.FindVariantIndex(nstruct, strocc);
                }
            }

            return rc;
        }

        /// <summary>
        /// ApplyInsertData
        /// </summary>
        /// <param name="s"></param>
        /// <param name="xd"></param>
        /// <param name="lexx"></param>
        /// <returns></returns>
        static public string ApplyInsertData(string s, XmlDocument xd, Wordlist lexx)
        {
            // Default properties of the current InsertData element as "name||content" strings,
            // passed to every record created from it.
            ArrayList words = new ArrayList();
            // NeuroCounter value before the element is processed, restored before flushing the
            // pending records.
            int orghandle = 0;
            // Handle returned to the caller; stays -1 if no InsertData element produced a record.
            int newhandle = -1;
            XmlDocument xDoc;
            bool docok = false;
            // Clears any error from earlier stages, so ServerError afterwards reflects only this
            // stage.
            ServerError.ClearError();
            if (xd == null)
            {
                xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
            }
            else
            {
                xDoc = xd;
                docok = true;
            }
            if (docok == false)
            {
                if (ServerError.IsDebugMode == true)
                {
                    try
                    {
                        xDoc.Load(s);
                    }
                    catch (Exception e)
                    {
                        ServerError.SetError(802, e.Message);
                        return "";
                    }
                }
                else
                {
                    try
                    {
                        xDoc.LoadXml(s);
                    }
                    catch (Exception e)
                    {
                        ServerError.SetError(803, e.Message);
                        return "";
                    }

                }
            }
            XmlElement root = xDoc.DocumentElement;
            
            XmlNodeList nl;
            
            XmlNode nod;
            int i,r;
            // Each InsertData element holds an optional InsertDefaultProps child followed by one
            // data element.
            nl = root.GetElementsByTagName("InsertData");
            
            for (i = 0; i < nl.Count; i++)
            {
                nod = nl.Item(i);
                // Defaults are per element: the list and the default doc type are reset so values
                // from the previous element do not carry over.
                words.Clear();
                DefaultDocType = 0;
                // InsertDefaultProps must be the very first child node; any text or whitespace
                // before it makes it be treated as the data element instead.
                if (nod.FirstChild.Name == "InsertDefaultProps")
                {
                    XmlNode defaultnod = nod.FirstChild;
                    for (r = 0; r < defaultnod.ChildNodes.Count; r++)
                    {
                        string name = defaultnod.ChildNodes[r].Name;
                        if (name.ToLower() == "doctype")
                        {
                            // Convert.ToInt16 throws on non-numeric or out-of-range text such as
                            // "70000"; the exception is not caught here.
                            DefaultDocType = Convert.ToInt16(defaultnod.ChildNodes[r].InnerText);
                        }
                        else
                        {
                            string inhalt = defaultnod.ChildNodes[r].InnerText;

                            // For example <lang>de</lang> becomes "lang||de". InsertDataNode later
                            // splits on '|' into {"lang", "", "de"} and takes element 2 as the
                            // content.
                            string add = name + "||" + inhalt;
                            object odd = add;
                            words.Add(odd);
                        }
                    }
                    // The data element is the sibling that follows the defaults.
                    nod = nod.FirstChild.NextSibling;
                }
                else
                {
                    nod = nod.FirstChild;
                }
                

                // Every handle reserved while building this element lies at or above this value.
                orghandle = Neuronen.NeuroCounter;
                if (nod.HasChildNodes == true)
                {
                    int dh=-1;
                    // An hdl attribute names an existing record to extend; its value must parse as
                    // an int or Convert throws.
                    for (int j = 0; j < nod.Attributes.Count; j++)
                    {
                        XmlAttribute xmlattr = nod.Attributes[j];
                        if (xmlattr.Name.ToLower() == "hdl")
                        {
                            dh = Convert.ToInt32(xmlattr.Value);
                        }
                    }
                    // No hdl attribute (or a negative one) means a new record tree is inserted.
                    if (dh < 0)
                    {
                        newhandle = InsertDataNode(nod, -1, words, lexx);
                        // Building advanced NeuroCounter once per reserved handle; it is reset so
                        // that each record appended below advances it again.
                        if (PendingNeurons.Count > 0)
                        {
                            Neuronen.NeuroCounter = orghandle;
                        }
                        // Example: orghandle 100, and a document with one nested child reserves
                        // 100 and 101, leaving the counter at 102. The counter is reset to 100 and
                        // the two records are appended in key order 100, 101; in the in-memory
                        // branch each add raises the counter, ending at 102 again.
                        for (int k = 0; k < PendingNeurons.Count; k++)
                        {
                            Neuronen Neu = (Neuronen)PendingNeurons.GetByIndex(k);
                            // When records are persisted they are appended through AppendNeuron;
                            // otherwise they go into the in-memory list and the dirty flag is
                            // raised so they are saved later.
                            if (Settings.NeuronsPersisted == true)
                            {
                                Neuronen.AppendNeuron(Neu);
                            }
                            else
                            {
                                Neuronen.arrNeuro.Add(Neu);
                                Settings.IsNeuronsDirty = true;
                                Neuronen.NeuroCounter++;
                            }

                        }
                        // Clearing is required because the next element reuses the same static
                        // list and a duplicate key would throw.
                        PendingNeurons.Clear();
                    }
                    else
                    {
                        /*Dokument wird aktualisiert*/
                        
                        newhandle = ApplyInsertToHandle(nod, -1, dh, words, lexx);
                        if (PendingNeurons.Count > 0)
                        {
                            Neuronen.NeuroCounter = orghandle;
                        }
                        for (int k = 0; k < PendingNeurons.Count; k++)
                        {
                            if (Settings.NeuronsPersisted == true)
                            {
                                Neuronen.AppendNeuron((Neuronen)PendingNeurons.GetByIndex(k));
                            }
                            else
                            {
                                Neuronen.arrNeuro.Add((Neuronen)PendingNeurons.GetByIndex(k));
                                Settings.IsNeuronsDirty = true;
                                Neuronen.NeuroCounter++;
                            }
                        }
                        PendingNeurons.Clear();
                    }
                }
            }
            // Only the handle from the last processed InsertData element is returned.
            return newhandle.ToString();
        }


        /// <summary>
        /// InsertDataNode
        /// </summary>
        /// <param name="xmlnod"></param>
        /// <param name="father"></param>
        /// <param name="words"></param>
        /// <param name="lexx"></param>
        /// <returns></returns>
        static public int InsertDataNode(XmlNode xmlnod, int father, ArrayList words, Wordlist lexx)
        {
            // Variant index: at first it is the Properties variant of a newly created structure,
            // used in the default-property index keys; it is reassigned for each child below.
            int rc = -1;
            int rc1 = -1;
            // Starts with the per-element default; a type attribute on this element overrides it.
            short doctype = DefaultDocType;
            string NodeName = xmlnod.Name;
            // '#' is removed and a namespace prefix is cut off at the first ':', so "dc:title"
            // becomes "title".
            NodeName = NodeName.Replace("#", "");

            int iemitter = NodeName.IndexOf(":");
            if(iemitter > -1)
            {
                NodeName = NodeName.Substring(iemitter + 1);
            }

            /* Die Attributwerde werden nur ausgelesen*/
            for (int i = 0; i < xmlnod.Attributes.Count; i++)
            {
                XmlAttribute xmlattr = xmlnod.Attributes[i];
                if (xmlattr.Name.ToLower() == "type")
                {
                    doctype = Convert.ToInt16(xmlattr.Value);
                }
                // Handle given in the element; it is overwritten below by the handle of any nested
                // record.
                if (xmlattr.Name.ToLower() == "hdl")
                {
                    rc1 = Convert.ToInt32(xmlattr.Value);
                }
            }


            // Unknown element names create a new structure with a Properties variant, so data can
            // be inserted without a prior definition.
            int nstruct = StructNodes.FindNodeIndex(NodeName);
            if (nstruct < 0)
            {
                nstruct = StructNodes.AddNode(1, 1, false, "ja", 1, NodeName, NodeName, false);
                StructNodes.AddVariant(nstruct, "Properties");
                rc = StructNodes.FindVariantIndex(nstruct, "Properties");
            }

            // The record is created with the structure index and document type; its father is the
            // caller's reserved handle, or -1 at the top level.
            Neuronen Neu = new Neuronen(nstruct, doctype);
            Neu.father = father;
            Neuronen.EinMerkmal xmerkmal;


            // The handle is reserved and the counter advanced before any child is built, so a
            // parent's handle is always lower than its children's. Example: counter at 100 gives
            // the parent 100, its first nested child 101 and that child's nested child 102.
            int myNeuronCounterpos = Neuronen.NeuroCounter;
            Neuronen.NeuroCounter++;

            /*DefaultProperties*/
            for (int i = 0; i < words.Count; i++)
            {
                // Each default property becomes its own property entry holding the "name||content"
                // string.
                Neuronen.EinProperty xprop = new Neuronen.EinProperty();
                xprop.Type = 20;
                object sss = (object)words[i];
                xprop.Inhalt = sss;
                Neu.properties.Add(xprop);
                // Default properties are indexed only when security is enabled, keyed by the
                // content part after "||".
                if (Settings.IsSecurityEnabled == true)
                {
                    string inhalt = (string)sss;
                    string[] bb = inhalt.Split(new char[] { '|' });
                    // Content that itself contains '|' is cut at that character, since only
                    // element 2 of the split is indexed.
                    lexx.AddTerms(bb[2], myNeuronCounterpos + "." + nstruct + "." + rc + ";");
                }

            }

            /*Werte in Struktur einfügen*/
            for (int j = 0; j < xmlnod.ChildNodes.Count; j++)
            {
                // Child names get the same prefix and '#' stripping as the element name, so a text
                // node "#text" becomes the variant "text".
                string name = xmlnod.ChildNodes[j].Name;
                int iemittername = name.IndexOf(":");
                if (iemittername > -1)
                {
                    name = name.Substring(iemittername + 1);
                }
                name = name.Replace("#", "");
                if (name == "#text") { name = "text"; }

                // Each distinct child name maps to one variant of the structure, created on first
                // sight.
                rc = StructNodes.FindVariantIndex(nstruct, name);
                if (rc < 0)
                {
                    StructNodes.AddVariant(nstruct, name);
                    rc = StructNodes.FindVariantIndex(nstruct, name);
                }

                // cc2 ends as the largest child count among this child's non-text children, or -1
                // when all its children are text nodes.
                int ccount = xmlnod.ChildNodes[j].ChildNodes.Count;
                int maxcc = 0;
                int cc2 = -1;
                if (ccount > 0)
                {
                    int cc = 0;
                    for (int t = 0; t < xmlnod.ChildNodes[j].ChildNodes.Count; t++)
                    {
                        cc = xmlnod.ChildNodes[j].ChildNodes[t].ChildNodes.Count;
                        if (cc > maxcc)
                        {
                            maxcc = cc;
                        }
                        if (xmlnod.ChildNodes[j].ChildNodes[t].Name != "#text" && cc > cc2)
                        {
                            cc2 = cc;
                        }
                    }
                }

                // A child with at least one non-text child node becomes its own record.
                // <title>Foo</title> has only a text child, so cc2 is -1 and it is stored as a
                // value; <addr><city>X</city></addr> gives cc2 = 1, and even <addr><empty/></addr>
                // gives cc2 = 0, so both are nested.
                if (xmlnod.ChildNodes[j].ChildNodes.Count > 0 && cc2 > -1)
                {
                    // The result decides the linking: when true the child record gets no father
                    // and this record gets no relation feature to it.
                    bool rel = StructNodes.HasMatchingVariant(Neu, xmlnod.ChildNodes[j]);
                    if (rel == true)
                    {
                        rc1 = InsertDataNode(xmlnod.ChildNodes[j], -1, words, lexx);
                    }
                    else
                    {
                        // Otherwise the child's father is this record's reserved handle, and a
                        // relation feature to the child is added below.
                        rc1 = InsertDataNode(xmlnod.ChildNodes[j], myNeuronCounterpos, words, lexx);
                    }

                    if (rel == false)
                    {
                        // The child handle is stored as a relation feature, padded to at least 12
                        // digits: 123 becomes "000000000123", which Convert.ToInt32 reads back as
                        // 123.
                        string sn1 = rc1.ToString("#000000000000");
                        xmerkmal = new Neuronen.EinMerkmal(sn1, -1, true);
                        Neu.merkmale.Add(xmerkmal);

                    }
                    else
                    {
                        // A matching variant clears this record's own father as well.
                        Neu.father = -1;
                    }


                }
                else
                {
                    // Leaf child: its whole text content becomes a value feature tagged with the
                    // variant index.
                    string inhalt = xmlnod.ChildNodes[j].InnerText;




                    xmerkmal = new Neuronen.EinMerkmal(inhalt, Convert.ToInt16(rc), false);
                    Neu.merkmale.Add(xmerkmal);
                    // Records of structure DST_Properties are stored but their values are not
                    // added to the word index.
                    if (NodeName != "DST_Properties")
                    {
                        // Index key format is handle.structure.variant; for handle 100, structure
                        // 4 and variant 2 the key is "100.4.2;".
                        lexx.AddTerms(inhalt, myNeuronCounterpos + "." + nstruct + "." + rc + ";");
                    }
                    StructNodes.UpdateStatistic(nstruct, rc, inhalt);

                }
            }



            //Hier hinzufügen
            PendingNeurons.Add(myNeuronCounterpos, Neu);
            // Children were added to PendingNeurons before this record, since their recursive
            // calls finished first, but the sorted list still orders them by handle.
            rc = myNeuronCounterpos;

            return rc;
        }

        /// <summary>
        /// Extends an existing record with the children of xmlnod and moves it to a new handle.
        /// ExtendNeuronWithChildren builds the new version and reserves its handle, DeleteNeurons
        /// retires the old handle and its index terms, and then the father's relation, the value
        /// index terms and the children's father links are pointed at the new handle. Returns the
        /// new handle, or -1 when the element's structure does not match the record's.
        /// </summary>
        static public int ApplyInsertToHandle(XmlNode xmlnod, int father, int myNeuronCounterpos, ArrayList words, Wordlist lexx)
        {
            string nodename = xmlnod.Name;
            for (int i = 0; i < xmlnod.Attributes.Count; i++)
            {
                XmlAttribute xmlattr = xmlnod.Attributes[i];
                if (xmlattr.Name.ToLower() == "type")
                {
                    Convert.ToInt16(xmlattr.Value);
                }
            }


            int sourceNeuron = -1;
            // sourceNeuron receives the new handle, or -1 on a structure mismatch.
            Neuronen Neu = ExtendNeuronWithChildren(myNeuronCounterpos, xmlnod, out sourceNeuron, words, lexx);
            if (sourceNeuron == -1) { return -1; }



            // The father is read from the record before the old handle is deleted, so the father's
            // relation can be repointed afterwards.
            father = Neu.father;


            // deeptype 1 keeps the father's relation in place, and keepInmemory false stops
            // recursion into children, so only this record is marked deleted and its index terms
            // removed, relation features included.
            DeleteNeurons(myNeuronCounterpos.ToString(),1, false, lexx); //Chidnoden löaschen

            // A top-level record (father -1) has no relation to rewrite.
            if (father > -1)
            {
                ReplaceRelationTarget(father, myNeuronCounterpos, sourceNeuron);
            }


            int NodeType = StructNodes.FindNodeIndex(nodename);

            // Value features, both old and new, are indexed again under the new handle, since
            // deleting the old handle removed their terms.
            for (int i = 0; i < Neu.merkmale.Count; i++)
            {
                Neuronen.EinMerkmal merk = (Neuronen.EinMerkmal)Neu.merkmale[i];
                if (!merk.IsRelation)
                {
                    int occ = Convert.ToInt32(merk.StrNummer);
                    string inhalt = merk.Inhalt;
                    lexx.AddTerms(inhalt, sourceNeuron + "." + NodeType + "." + occ + ";");
                }
            }

            // Children that still name the old handle as father are moved to the new one. Children
            // created in this call already have the new handle as father, so
            // RedirectFatherRelation leaves them unchanged.
            for (int i = 0; i < Neu.merkmale.Count; i++)
            {
                Neuronen.EinMerkmal merk = (Neuronen.EinMerkmal)Neu.merkmale[i];
                if (merk.IsRelation)
                {
                    int child = Convert.ToInt32(merk.Inhalt);
                    RedirectFatherRelation(child, myNeuronCounterpos, sourceNeuron);
                }
            }
            return sourceNeuron;
        }


        /// <summary>
        /// Loads the record at myNeuronCounterpos, checks that the element name is the record's
        /// structure, and reserves a new handle for the extended version. Each child element either
        /// becomes a nested record linked by a relation feature, a new variant appended as a value,
        /// or replaces the value of the first existing feature with that variant. The result is
        /// added to PendingNeurons under the new handle, which is returned through Merkmale_ID; on
        /// a mismatch error 834 is set, Merkmale_ID stays -1 and nothing is added.
        /// </summary>
        static public Neuronen ExtendNeuronWithChildren(int myNeuronCounterpos, XmlNode xmlnod, out int Merkmale_ID, ArrayList words, Wordlist lexx)
        {
            Neuronen Neu = Neuronen.GetNeuron(myNeuronCounterpos);
            string nodename = xmlnod.Name;
            int neuHandle = -1;
            
            Merkmale_ID = -1;
            int nstrukt = StructNodes.FindNodeIndex(nodename);
            int structnode_id = Neu.mainstruct;
            // Unlike InsertDataNode, the element name is used unchanged, so a prefixed or unknown
            // name fails this check.
            if (nstrukt != structnode_id)
            {
                StructNodes strukt = (StructNodes)StructNodes.arrStruc[structnode_id];
                ServerError.SetError(834, "Called structure: " + nodename + " Handlestructure:" + strukt.NodeName);
                return Neu;
            }


            //push data

            neuHandle = Neuronen.NeuroCounter;
            // Reserved before children are built, so nested records get higher handles and can
            // name this one as father.
            Neuronen.NeuroCounter++;

            for (int i = 0; i < xmlnod.ChildNodes.Count; i++)
            {
                int ccount = xmlnod.ChildNodes[i].ChildNodes.Count;
                int maxcc = 0;
                if (ccount > 0)
                {
                    int cc = 0;
                    for (int t = 0; t < xmlnod.ChildNodes[i].ChildNodes.Count; t++)
                    {
                        cc = xmlnod.ChildNodes[i].ChildNodes[t].ChildNodes.Count;
                        if (cc > maxcc)
                            maxcc = cc;
                    }
                }

                // This test differs from InsertDataNode: a child is nested only if one of its
                // children has children itself. <addr><city>X</city></addr> is nested because city
                // has a text child, while <addr><empty/></addr> gives maxcc 0 and is stored as a
                // value.
                if (xmlnod.ChildNodes[i].ChildNodes.Count > 0 && maxcc > 0)
                {
                    // The parameter is reused for the child's handle; the original handle is no
                    // longer needed once the record is loaded.
                    myNeuronCounterpos = InsertDataNode(xmlnod.ChildNodes[i], neuHandle, words, lexx);
                    string sn1 = myNeuronCounterpos.ToString("#000000000000");
                    Neuronen.EinMerkmal xmerkmal = new Neuronen.EinMerkmal(sn1, -1, true);
                    Neu.merkmale.Add(xmerkmal);
                    continue;
                }


                string name = xmlnod.ChildNodes[i].Name;
                int rc = StructNodes.FindVariantIndex(nstrukt, name);
                // A variant the structure does not have yet is added and its value appended as a
                // new feature.
                if (rc < 0)
                {
                    StructNodes.AddVariant(nstrukt, name);
                    rc = StructNodes.FindVariantIndex(nstrukt, name);
                    string inhalt = xmlnod.ChildNodes[i].InnerText;
                    Neuronen.EinMerkmal xmerkmal = new Neuronen.EinMerkmal(inhalt, Convert.ToInt16(rc), false);
                    Neu.merkmale.Add(xmerkmal);
                }
                else
                {
                    //Hier muss updated werden
                    string inhalt = xmlnod.ChildNodes[i].InnerText;
                    // For a known variant only the first feature with that index is replaced. If
                    // the record has no feature of that variant, the value is not stored.
                    for (int h = 0; h < Neu.merkmale.Count; h++)
                    {
                        Neuronen.EinMerkmal merk = (Neuronen.EinMerkmal)Neu.merkmale[h];
                        if (Convert.ToInt32(merk.StrNummer) == rc)
                        {
                            Neuronen.EinMerkmal xmerkmal = new Neuronen.EinMerkmal(inhalt, Convert.ToInt16(rc), false);
                            Neu.merkmale[h] = xmerkmal;
                            break;
                        }
                    }
                }
            }


            // A duplicate handle here would throw, but the handle was just reserved from the
            // counter.
            PendingNeurons.Add(neuHandle, Neu);
            Settings.IsStructureDepthDirty = true;
            Merkmale_ID = neuHandle;

            return Neu;
        }

        /// <summary>
        /// HideNeuronTree
        /// </summary>
        /// <param name="Hdle"></param>
        /// <param name="deeptype"></param>
        /// <param name="keepInmemory"></param>
        /// <returns></returns>
        static public string HideNeuronTree(string Hdle, int deeptype, bool keepInmemory)
        {
            // Always returned empty.
            string rc = "";
            int myNeuronCounterpos;
            // Handles are ';'-separated, e.g. "12;15". An empty part, as from a trailing ';',
            // makes Convert.ToInt32 throw FormatException.
            string[] sr = Hdle.Split(new char[] { ';' });
            foreach (string st in sr)
            {
                myNeuronCounterpos = Convert.ToInt32(st);
                Neuronen.FatherEntry Nuu = new Neuronen.FatherEntry(0);
                // The father entry is read, changed and written back, so the other fields of the
                // entry are kept.
                Nuu = Neuronen.ReadFatherEntry(myNeuronCounterpos, Nuu);
                Nuu.Hide = true;
                // Both flags are set here, unlike MarkNeuronTreeHidden, which sets only Hide.
                Nuu.Deleted = true;
                Nuu = Neuronen.WriteFatherEntry(myNeuronCounterpos, Nuu);
                Neuronen neu = Neuronen.GetNeuron(myNeuronCounterpos);
                for (int i = 0; i < neu.merkmale.Count; i++)
                {
                    Neuronen.EinMerkmal merk = (Neuronen.EinMerkmal)neu.merkmale[i];
                    if (merk.IsRelation)
                    {
                        // Child records are processed recursively only when keepInmemory is true;
                        // recursive calls pass true, so the whole subtree is covered.
                        if (keepInmemory)
                        {
                            int id = int.Parse(merk.Inhalt.ToString());
                            HideNeuronTree(id.ToString(), 1, true);
                        }
                    }
                }
            }

            return rc;
        }

        /// <summary>
        /// Same walk as HideNeuronTree, but it sets only the Hide flag and leaves Deleted
        /// unchanged, so records are hidden without being marked deleted.
        /// </summary>
        static public string MarkNeuronTreeHidden(string Hdle, int deeptype, bool keepInmemory)
        {
            string rc = "";
            int myNeuronCounterpos;
            // Handles are ';'-separated; each part must parse as an int.
            string[] sr = Hdle.Split(new char[] { ';' });
            foreach (string st in sr)
            {
                myNeuronCounterpos = Convert.ToInt32(st);
                Neuronen.FatherEntry Nuu = new Neuronen.FatherEntry(0);
                Nuu = Neuronen.ReadFatherEntry(myNeuronCounterpos, Nuu);
                Nuu.Hide = true;

                Nuu = Neuronen.WriteFatherEntry(myNeuronCounterpos, Nuu);
                Neuronen neu = Neuronen.GetNeuron(myNeuronCounterpos);
                for (int i = 0; i < neu.merkmale.Count; i++)
                {
                    Neuronen.EinMerkmal merk = (Neuronen.EinMerkmal)neu.merkmale[i];
                    if (merk.IsRelation)
                    {
                        if (keepInmemory)
                        {
                            // Relation features hold the child handle as padded digits; int.Parse
                            // reads "000000000123" as 123.
                            int id = int.Parse(merk.Inhalt.ToString());
                            MarkNeuronTreeHidden(id.ToString(), 1, true);
                        }
                    }
                }
            }

            return rc;
        }


        /// <summary>
        /// Marks each listed record deleted in swap and removes its index terms. With keepInmemory
        /// it recurses into child records instead of unindexing the relation features. deeptype -1
        /// means a top-level delete that also unlinks the record from its father; recursive calls
        /// pass 1, so a child's relation inside a parent that is itself being deleted is left
        /// alone.
        /// </summary>
        static public string DeleteNeurons(String Hdle, int deeptype, bool keepInmemory, Wordlist lexx)
        {
            string rc = "";
            int myNeuronCounterpos;
            string[] sr = Hdle.Split(new char[] { ';' });
            foreach(string s in sr)
            {
                myNeuronCounterpos = Convert.ToInt32(s);
                Neuronen Neu = Neuronen.GetNeuron(myNeuronCounterpos);
                int nstruct = Neu.mainstruct;
                // The deleted flag is stored in swap before the features are processed, so the
                // record is retired even if a later step throws.
                Neu.Deleted = true;
                int father = Neu.father;

                if (father > -1 && deeptype == -1)
                {
                    RemoveRelationTo(father, myNeuronCounterpos);
                }

                Neuronen.SaveNeuronToSwap(myNeuronCounterpos, Neu);

                for (int i = 0; i < Neu.merkmale.Count; i++)
                {
                    Neuronen.EinMerkmal merk = (Neuronen.EinMerkmal)Neu.merkmale[i];
                    if (merk.IsRelation && keepInmemory)
                    {
                        int id = int.Parse(merk.Inhalt.ToString());
                        DeleteNeurons(id.ToString(), 1, true, lexx);
                    }
                    else
                    {
                        // Reached for value features and, when keepInmemory is false, for relation
                        // features too. Their terms are removed under the same
                        // handle.structure.variant key used when they were added.
                        string inhalt = merk.Inhalt;
                        short dococc = merk.StrNummer;
                        lexx.RemoveTerms(inhalt, myNeuronCounterpos + "." + nstruct.ToString() + "." + dococc.ToString() + ";");
                    }
                }
            }
            return rc;
        }

        /// <summary>
        /// Drops the relation features of the father that point at neuron, then saves the father to
        /// swap. Returns 0.
        /// </summary>
        static public int RemoveRelationTo(int father, int neuron)
        {
            Neuronen Neu = Neuronen.GetNeuron(father);
            for (int i = 0; i < Neu.merkmale.Count; i++)
            {
                Neuronen.EinMerkmal merk = (Neuronen.EinMerkmal)Neu.merkmale[i];
                if (merk.IsRelation && Convert.ToInt32(merk.Inhalt) == neuron)
                {
                    Neu.merkmale.RemoveAt(i);
                }
            }
            Neuronen.SaveNeuronToSwap(father, Neu);
            return 0;
        }

        /// <summary>
        /// Points the father's relation features from the old handle to the new one, keeping their
        /// position in the feature list, and saves the father. A father of -1 means there is no
        /// parent, so nothing is done.
        /// </summary>
        static public int ReplaceRelationTarget(int father, int oldneuronstate, int newneuronstate)
        {
            if (father == -1) { return 0; }
            Neuronen Neu = Neuronen.GetNeuron(father);
            for (int i = 0; i < Neu.merkmale.Count; i++)
            {
                Neuronen.EinMerkmal merk = (Neuronen.EinMerkmal)Neu.merkmale[i];
                if (merk.IsRelation && Convert.ToInt32(merk.Inhalt) == oldneuronstate)
                {
                    Neu.merkmale.RemoveAt(i);
                    // Written back with the same 12-digit padding used when relations are created.
                    merk.Inhalt = newneuronstate.ToString("#000000000000");
                    Neu.merkmale.Insert(i, merk);
                }
            }
            Neuronen.SaveNeuronToSwap(father, Neu);
            return 0;
        }

        /// <summary>
        /// Changes a child's father only if it still names oldparent, so a child already moved
        /// elsewhere is not overwritten. The child is saved to swap either way.
        /// </summary>
        static public int RedirectFatherRelation(int child, int oldparent, int newparent)
        {
            Neuronen Neu = Neuronen.GetNeuron(child);
            if (Neu.father == oldparent)
            {
                Neu.father = newparent;
            }
            Neuronen.SaveNeuronToSwap(child, Neu);
            return 0;
        }



        /// <summary>
        /// ApplyUpdateData
        /// </summary>
        /// <param name="s"></param>
        /// <param name="xd"></param>
        /// <param name="lexx"></param>
        /// <returns></returns>
        static public string ApplyUpdateData(string s, XmlDocument xd, Wordlist lexx)
        {
            // Passed to ApplyDataNode and InsertDataNode, where it supplies default properties;
            // here it is cleared for each element and never filled.
            ArrayList words = new ArrayList();
            int orghandle = 0;
            // Stays 0 when no UpdateData element is processed.
            int newhandle = 0;
            XmlDocument xDoc;
            bool docok = false;
            // ServerError is cleared only when this method loads its own input; inside ImportXml
            // errors from the insert stage stay set.
            if (xd == null) ServerError.ClearError();
            if (xd == null)
            {
                xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
            }
            else
            {
                xDoc = xd;
                docok = true;
            }
            if (docok == false)
            {
                if (ServerError.IsDebugMode == true)
                {
                    try
                    {
                        xDoc.Load(s);
                    }
                    catch (Exception e)
                    {
                        ServerError.SetError(802, e.Message);
                        return "";
                    }
                }
                else
                {
                    try
                    {
                        xDoc.LoadXml(s);
                    }
                    catch (Exception e)
                    {
                        ServerError.SetError(803, e.Message);
                        return "";
                    }

                }
            }
            XmlElement root = xDoc.DocumentElement;

            XmlNodeList nl;

            XmlNode nod;
            int i;
            // Each UpdateData element wraps one record element carrying hdl and action attributes.
            nl = root.GetElementsByTagName("UpdateData");

            for (i = 0; i < nl.Count; i++)
            {
                nod = nl.Item(i);
                words.Clear();

                nod = nod.FirstChild;

                // As in ApplyInsertData, handles reserved during the update lie at or above this
                // value and the counter is reset before flushing.
                orghandle = Neuronen.NeuroCounter;

                if (nod.HasChildNodes == true)
                {
                    // ApplyDataNode may return a new handle, the old one, or -1 for a delete or a
                    // structure mismatch.
                    newhandle = ApplyDataNode(nod, -1, words, lexx);
                    if (PendingNeurons.Count > 0)
                    {
                        Neuronen.NeuroCounter = orghandle;
                    }
                    for (int k = 0; k < PendingNeurons.Count; k++)
                    {
                        if (Settings.NeuronsPersisted == true)
                        {
                            Neuronen.AppendNeuron((Neuronen)PendingNeurons.GetByIndex(k));
                        }
                        else
                        {
                            Neuronen.arrNeuro.Add((Neuronen)PendingNeurons.GetByIndex(k));
                            Settings.IsNeuronsDirty = true;
                            Neuronen.NeuroCounter++;
                        }
                    }
                    PendingNeurons.Clear();

                }
            }
            Console.WriteLine("Zurueck Handle " + newhandle.ToString());
            return newhandle.ToString();
        }

        /// <summary>
        /// Applies one update command to the record named by the hdl attribute. action selects:
        /// delete (retire the record tree), update (replace all values and rebuild under a new
        /// handle), nothing (keep the values but process child commands), and insert (only
        /// meaningful on child elements). nostruct is -1 at the top level and 1 for nested calls;
        /// only the top level repoints its father's relation, while nested callers rewrite their
        /// own relation features from the returned handle.
        /// </summary>
        static public int ApplyDataNode(XmlNode xmlnod, int nostruct, ArrayList words, Wordlist lexx)
        {
            // Without an hdl attribute the handle stays -1 and that value is passed to GetNeuron.
            int dochandle = -1;
            string ch = "";
            bool hasrelations = false;
            bool refrelations = false;
            int nstruct = StructNodes.FindNodeIndex(xmlnod.Name);
            for (int i = 0; i < xmlnod.Attributes.Count; i++)
            {
                XmlAttribute xmlattr = xmlnod.Attributes[i];
                if (xmlattr.Name.ToLower() == "hdl")
                {
                    dochandle = Convert.ToInt32(xmlattr.Value);
                }
                if (xmlattr.Name.ToLower() == "action")
                {
                    ch = xmlattr.Value;
                }

            }

            Neuronen Neu = Neuronen.GetNeuron(dochandle);
            int xx = 0;
            // A missing or unrecognised action leaves xx at 0 and is treated as nothing. An insert
            // action on this element (3) matches neither branch below, so nothing is changed and
            // dochandle is returned.
            switch (ch.ToLower())
            {
                case "nothing":
                    xx = 0;
                    break;
                case "delete":
                    xx = 1;
                    break;
                case "update":
                    xx = 2;
                    break;
                case "insert":
                    xx = 3;
                    break;
            }

            string xmlnodname = xmlnod.Name;

            /*Struktur an der Stelle?*/
            int nochStruktur = -1;
            int mystructtype = StructNodes.FindNodeIndex(xmlnodname);
            int nodestructtype = Neu.mainstruct;
            // The element name must be the record's structure; otherwise error 834 is set and -1
            // returned.
            if (mystructtype != nodestructtype)
            {
                StructNodes strukt = (StructNodes)StructNodes.arrStruc[nodestructtype];
                ServerError.SetError(834, "Called structure: " + xmlnodname + " Handlestructure:" + strukt.NodeName);
                return -1;
            }

            if (xx == 1)
            {
                // deeptype -1 also removes the relation from the father; keepInmemory true deletes
                // the child records as well.
                DeleteNeurons(dochandle.ToString(), -1, true, lexx);
                return -1;


            }
            else if (xx == 2)
            {
                // An update always rebuilds the record under a freshly reserved handle.
                nochStruktur = Neuronen.NeuroCounter;
                Neuronen.NeuroCounter++;
            }

            if (xx == 2 || xx == 0)
            {
                if (xx == 2) /*Alle Properties löschen*/
                {
                    // All value features and their index terms are removed so the element's
                    // children fully replace them. Relation features stay, and their children are
                    // moved to the new handle. The i-- keeps the index on the feature that moved
                    // into the removed slot.
                    for (int i = 0; i < Neu.merkmale.Count; i++)
                    {
                        Properties.StampLastChangeProperties(Neu);
                        Neuronen.EinMerkmal merk = (Neuronen.EinMerkmal)Neu.merkmale[i];
                        if (!merk.IsRelation)
                        {
                            string inhalt = merk.Inhalt;
                            lexx.RemoveTerms(inhalt, dochandle.ToString() + "." + nstruct.ToString() + "." + merk.StrNummer.ToString() + ";");
                            Neu.merkmale.RemoveAt(i);
                            i--;
                        }
                        else
                        {
                            RedirectFatherRelation(Convert.ToInt32(merk.Inhalt), dochandle, nochStruktur);
                        }
                    }
                }

                /*New or update ???*/

                for (int i = 0; i < xmlnod.ChildNodes.Count; i++)
                {
                    string name = xmlnod.ChildNodes[i].Name;
                    // A text child is mapped to the variant "text"; no namespace-prefix stripping
                    // is done here.
                    if (name == "#text") { name = "text"; }
                    int nextTreeStructNode = StructNodes.FindVariantIndex(nstruct, name);
                    if (nextTreeStructNode < 0)
                    {
                        // A new variant is added only when HasMatchingVariant returns false;
                        // otherwise the index stays -1.
                        bool rel = StructNodes.HasMatchingVariant(Neu, xmlnod.ChildNodes[i]);
                        if (rel == false)
                        {
                            StructNodes.AddVariant(nstruct, name);
                            nextTreeStructNode = StructNodes.FindVariantIndex(nstruct, name);
                        }

                    }

                    // maxcc3 uses the same rule as InsertDataNode: it is -1 when all of this
                    // child's children are text, so only children with at least one non-text child
                    // node are handled as commands on child records.
                    int maxcc2 = 0;
                    int maxcc3 = -1;
                    if (xmlnod.ChildNodes[i].ChildNodes.Count > 0)
                    {
                        int cc = 0;
                        for (int t = 0; t < xmlnod.ChildNodes[i].ChildNodes.Count; t++)
                        {
                            cc = xmlnod.ChildNodes[i].ChildNodes[t].ChildNodes.Count;
                            if (cc > maxcc2)
                                maxcc2 = cc;
                            if (xmlnod.ChildNodes[i].ChildNodes[t].Name != "#text" && cc > maxcc3)
                                maxcc3 = cc;
                        }
                    }


                    if (xmlnod.ChildNodes[i].ChildNodes.Count > 0 && maxcc3 > -1)
                    {
                        string neuaction = "";
                        int dochandle2 = 0;
                        int newHandle = 0;
                        for (int j = 0; j < xmlnod.ChildNodes[i].Attributes.Count; j++)
                        {
                            XmlAttribute xmlattr = xmlnod.ChildNodes[i].Attributes[j];
                            if (xmlattr.Name.ToLower() == "hdl")
                            {
                                dochandle2 = Convert.ToInt32(xmlattr.Value);
                            }
                            if (xmlattr.Name.ToLower() == "action")
                            {
                                neuaction = xmlattr.Value;
                            }
                        }
                        // insert creates a new child record from the element.
                        if (neuaction.ToLower() == "insert")
                        {
                            bool rel = StructNodes.HasMatchingVariant(Neu, xmlnod.ChildNodes[i]);

                            // A record with action nothing is rebuilt only once a child is linked
                            // to it by relation: the new handle is reserved at the first such
                            // insert and reused for later ones.
                            if (xx == 0 && nochStruktur == -1 && rel == false)
                            {
                                nochStruktur = Neuronen.NeuroCounter;
                                Neuronen.NeuroCounter++;
                            }
                            System.Console.WriteLine("INSERT " + dochandle.ToString() + " --> " + nochStruktur.ToString() + " Struktur-Relation?: " + rel.ToString());
                            // The new child names the rebuilt handle as father; it is -1 when
                            // nothing has been reserved, which happens when the relation check
                            // above is true.
                            newHandle = InsertDataNode(xmlnod.ChildNodes[i], nochStruktur, words, lexx);


                            if (rel == false)
                            {
                                string sn1 = newHandle.ToString("#000000000000");
                                Neuronen.EinMerkmal xmerkmal = new Neuronen.EinMerkmal(sn1, -1, true);
                                // The relation is inserted at the child element's position, capped
                                // at the end of the list: with 2 features and i = 5 it goes at
                                // index 2.
                                Neu.merkmale.Insert(Math.Min(i, Neu.merkmale.Count), xmerkmal);
                                refrelations = true;

                                for (int r = 0; r < Neu.merkmale.Count; r++)
                                {
                                    Neuronen.EinMerkmal merk = (Neuronen.EinMerkmal)Neu.merkmale[r];
                                    if (merk.IsRelation)
                                    {
                                        int child = Convert.ToInt32(merk.Inhalt);
                                        // Only children older than the reserved handle are
                                        // redirected. Example: dochandle 50, existing child 60,
                                        // rebuilt handle 200, new child 201: child 60 is moved to
                                        // father 200, and 201 is skipped because it already names
                                        // 200.
                                        if (child < nochStruktur)
                                            RedirectFatherRelation(child, dochandle, nochStruktur);
                                    }
                                }
                            }

                        }
                        if (neuaction.ToLower() == "nothing")
                        {
                            // nostruct 1 stops the nested call from rewriting this record's
                            // relation itself; it is done below from the returned handle.
                            newHandle = ApplyDataNode(xmlnod.ChildNodes[i], 1, words, lexx);
                            // A different handle means the child was rebuilt, so the relation
                            // feature pointing at its old handle is rewritten in place.
                            if (dochandle2 != newHandle)
                            {
                                System.Console.WriteLine("Nothing " + dochandle2.ToString() + " --> " + newHandle.ToString());
                                for (int r = 0; r < Neu.merkmale.Count; r++)
                                {
                                    Neuronen.EinMerkmal merk = (Neuronen.EinMerkmal)Neu.merkmale[r];
                                    if (merk.IsRelation && Convert.ToInt32(merk.Inhalt) == dochandle2)
                                    {
                                        Neu.merkmale.RemoveAt(r);
                                        merk.Inhalt = newHandle.ToString("#000000000000");
                                        Neu.merkmale.Insert(r, merk);
                                        // Relation-only changes keep this record's handle; it is
                                        // saved in place below.
                                        hasrelations = true;
                                    }
                                }
                            }
                        }
                        if (neuaction.ToLower() == "update")
                        {
                            bool rel = StructNodes.HasMatchingVariant(Neu, xmlnod.ChildNodes[i]);
                            // The child is updated recursively; its relation is rewritten to the
                            // returned handle unless HasMatchingVariant returned true.
                            newHandle = ApplyDataNode(xmlnod.ChildNodes[i], 1, words, lexx);
                            if (rel == false)
                            {
                                for (int r = 0; r < Neu.merkmale.Count; r++)
                                {
                                    Neuronen.EinMerkmal merk = (Neuronen.EinMerkmal)Neu.merkmale[r];
                                    if (merk.IsRelation && Convert.ToInt32(merk.Inhalt) == dochandle2)
                                    {
                                        Neu.merkmale.RemoveAt(r);
                                        merk.Inhalt = newHandle.ToString("#000000000000");
                                        Neu.merkmale.Insert(r, merk);
                                        hasrelations = true;
                                    }
                                }
                            }
                        }
                        if (neuaction.ToLower() == "delete")
                        {
                            bool rel = StructNodes.HasMatchingVariant(Neu, xmlnod.ChildNodes[i]);
                            // The child's own delete already drops its relation from its stored
                            // father; the relation feature is also removed from this in-memory
                            // copy so that the save below does not bring it back.
                            newHandle = ApplyDataNode(xmlnod.ChildNodes[i], 1, words, lexx);
                            if (rel == false)
                            {
                                for (int r = 0; r < Neu.merkmale.Count; r++)
                                {
                                    Neuronen.EinMerkmal merk = (Neuronen.EinMerkmal)Neu.merkmale[r];
                                    System.Console.WriteLine("Inhalt: " + merk.Inhalt);
                                    if (merk.IsRelation && Convert.ToInt32(merk.Inhalt) == dochandle2)
                                    {
                                        Neu.merkmale.RemoveAt(r);
                                        r--;
                                        hasrelations = true;
                                    }
                                }
                            }
                        }

                    }
                    else if (xx == 2)
                    {
                        //Occurance vorhanden
                        string inhalt = xmlnod.ChildNodes[i].InnerText;
                        // For an update, each leaf child becomes a value feature at its element
                        // position; if the position is past the end of the list it is appended.
                        // The variant index is -1 when no variant was found or added.
                        Neuronen.EinMerkmal xmerkmal = new Neuronen.EinMerkmal(inhalt, Convert.ToInt16(nextTreeStructNode), false);
                        if (i > Neu.merkmale.Count)
                        {
                            Neu.merkmale.Add(xmerkmal);
                        }
                        else
                        {
                            Neu.merkmale.Insert(i, xmerkmal);
                        }
                        if (xmlnodname != "DST_Properties")
                        {
                            // New values are indexed under the rebuilt handle, not the old one.
                            lexx.AddTerms(inhalt, nochStruktur.ToString() + "." + nstruct.ToString() + "." + nextTreeStructNode.ToString() + ";");
                        }
                        StructNodes.UpdateStatistic(nstruct, nextTreeStructNode, inhalt);
                    }
                }

            }


            Settings.IsStructureDepthDirty = true;

            // Covers an update, and an action of nothing that linked a new child by relation: the
            // record is stored again under the reserved handle and the old handle is retired.
            if (xx == 2 || (xx == 0 && refrelations != false))
            {
                PendingNeurons.Add(nochStruktur, Neu);

                Neuronen Neu2 = Neuronen.GetNeuron(dochandle);
                // The old handle is marked deleted in swap; the new version is appended when the
                // caller flushes PendingNeurons.
                Neu2.Deleted = true;
                Neuronen.SaveNeuronToSwap(dochandle, Neu2);
                Console.WriteLine(nochStruktur.ToString() + "  dazu, gelöscht:" + dochandle.ToString());


                //here update neu.father
                if (nostruct == -1)
                {
                    ReplaceRelationTarget(Neu.father, dochandle, nochStruktur);
                    Console.WriteLine(Neu.father.ToString() + " child " + dochandle.ToString() + "verändert zu " + nochStruktur.ToString());
                }

                // Feature words are moved from the old handle to the new one so searches find the
                // rebuilt record.
                lexx.RemoveFeatureWords(Neu, dochandle);
                lexx.AddFeatureWords(Neu, nochStruktur);


                return nochStruktur;

            }
            else if (xx == 0)
            {
                // Only relation features were rewritten, so the record is saved under its existing
                // handle.
                if (hasrelations) //Dann schon hinzugefügt
                {
                    Console.WriteLine(dochandle.ToString() + "  neu gespeichert");
                    Neuronen.SaveNeuronToSwap(dochandle, Neu);
                    return dochandle;
                }
            }

            // Also the result for a delete-free record whose children needed no relation change,
            // and for an insert action on the record itself.
            return dochandle;
        }

        /// <summary>
        /// ApplyDeleteData
        /// </summary>
        /// <param name="s"></param>
        /// <param name="xd"></param>
        /// <param name="lexx"></param>
        /// <returns></returns>
        static public string ApplyDeleteData(string s, XmlDocument xd, Wordlist lexx)
        {
            int rc = 0;
            // Never filled; DeleteData only removes feature values.
            ArrayList words = new ArrayList();

            XmlDocument xDoc;
            bool docok = false;
            // As in ApplyUpdateData, ServerError is cleared only when the input is loaded here.
            if (xd == null) ServerError.ClearError();

            if (xd == null)
            {
                xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
            }
            else
            {
                xDoc = xd;
                docok = true;
            }
            if (docok == false)
            {
                if (ServerError.IsDebugMode == true)
                {
                    try
                    {
                        xDoc.Load(s);
                    }
                    catch (Exception e)
                    {
                        ServerError.SetError(802, e.Message);
                        return "";
                    }
                }
                else
                {
                    try
                    {
                        xDoc.LoadXml(s);
                    }
                    catch (Exception e)
                    {
                        ServerError.SetError(803, e.Message);
                        return "";
                    }

                }
            }
            XmlElement root = xDoc.DocumentElement;

            XmlNodeList nl;

            XmlNode nod;
            int i;
            // Each DeleteData element wraps one record element whose children name the values to
            // remove.
            nl = root.GetElementsByTagName("DeleteData");

            for (i = 0; i < nl.Count; i++)
            {
                nod = nl.Item(i);
                words.Clear();
                DefaultDocType = 0;
                nod = nod.FirstChild;
                int handle = 0;
                if (nod.HasChildNodes == true)
                {
                    Neuronen Neu2 = FindNeuronByHandle(nod, out handle);
                    // The changed record is saved only when no error is set. This includes errors
                    // left from earlier stages in the same run, because ServerError is not cleared
                    // when a document is passed in.
                    if (ServerError.HasError() == false)
                    {
                        Neuronen.SaveNeuronToSwap(handle, Neu2);
                    }
                }
            }
            return rc.ToString();
        }


        /// <summary>
        /// Loads the record named by hdl and removes from it the feature values listed by the
        /// element's children, returning the changed record and its handle. A missing or negative
        /// handle sets error 852 and returns null; a structure mismatch sets error 853 and returns
        /// the record unchanged. The record is not saved here; ApplyDeleteData saves it when no
        /// error is set.
        /// </summary>
        static public Neuronen FindNeuronByHandle(XmlNode xmlnod, out int handle)
        {
            int rc = -1;

            Neuronen Neu2 = null;
            handle = -1;
            string nodename = xmlnod.Name;

            for (int i = 0; i < xmlnod.Attributes.Count; i++)
            {
                XmlAttribute xmlattr = xmlnod.Attributes[i];
                if (xmlattr.Name.ToLower() == "hdl")
                {
                    rc = Convert.ToInt32(xmlattr.Value);
                }
            }
            // rc is -1 here when the hdl attribute is absent, so the message reports -1.
            if (rc < 0)
            {
                ServerError.SetError(852, "Handle " + rc.ToString() + " not pssible");
                return Neu2;
            }

            Neu2 = Neuronen.GetNeuron(rc);
            handle = rc;

            int nodestructtype = StructNodes.FindNodeIndex(nodename);
            int neustructtype = Neu2.mainstruct;
            if (nodestructtype != neustructtype)
            {
                StructNodes strukt = (StructNodes)StructNodes.arrStruc[neustructtype];
                ServerError.SetError(853, "Called structure: " + nodename + " Handlestructure:" + strukt.NodeName);
                return Neu2;
            }


            //Gehe von oben nah unten und suche nach Occurence

            for (int j = 0; j < xmlnod.ChildNodes.Count; j++)
            {
                string name = xmlnod.ChildNodes[j].Name;
                // Variants are matched by element name, with no prefix or '#' stripping.
                int rc2 = StructNodes.FindVariantIndex(nodestructtype, name);
                string inhalt = xmlnod.ChildNodes[j].InnerText;
                // An empty child clears the whole variant: its first feature is kept with empty
                // content and every later one is removed. Example: three features of variant "tag"
                // leave a single feature with "".
                if (inhalt.Length < 1)
                {
                    bool found = false;
                    for (int k = 0; k < Neu2.merkmale.Count; k++)
                    {
                        Neuronen.EinMerkmal merk = (Neuronen.EinMerkmal)Neu2.merkmale[k];
                        if (Convert.ToInt32(merk.StrNummer) == rc2)
                        {
                            merk.Inhalt = "";
                            Neu2.merkmale.RemoveAt(k);
                            Neu2.merkmale.Insert(k, merk);

                            if (found)
                            {
                                Neu2.merkmale.RemoveAt(k);
                                k--;
                            }
                            found = true;

                        }
                    }
                    continue;
                }


                // Number of features with this variant, used so that the last one is kept.
                int cnt = 0;
                for (int k = 0; k < Neu2.merkmale.Count; k++)
                {
                    Neuronen.EinMerkmal merk = (Neuronen.EinMerkmal)Neu2.merkmale[k];
                    if (Convert.ToInt32(merk.StrNummer) == rc2)
                    {
                        cnt++;
                    }
                }




                // A matching value is removed while other features of the variant remain; the last
                // one is blanked instead. Example: tags "a" and "b", deleting "b" removes it;
                // deleting "a" afterwards leaves one empty "tag" feature.
                for (int k = 0; k < Neu2.merkmale.Count; k++)
                {
                    Neuronen.EinMerkmal merk = (Neuronen.EinMerkmal)Neu2.merkmale[k];
                    if (Convert.ToInt32(merk.StrNummer) == rc2 && merk.Inhalt == inhalt)
                    {
                        if (cnt > 1)
                        {
                            Neu2.merkmale.RemoveAt(k);
                            k--;
                            cnt--;

                        }
                        else
                        {
                            merk.Inhalt = "";
                            Neu2.merkmale.RemoveAt(k);
                            Neu2.merkmale.Insert(k, merk);
                        }


                    }
                }
            }
            // Structure depth is flagged because features were removed or blanked.
            Settings.IsStructureDepthDirty = true;
            return Neu2;
        }
    }
}
