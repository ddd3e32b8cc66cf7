/*
 * Fetches the block structure of the search masks from the server and turns it into a list of
 * ResultNode entries, each holding ResultField children. It temporarily switches the shared
 * connection's selected index to the requested structure, logs in automatically if needed, sends
 * the command readstruct base and parses the XML answer. The previous index is restored before
 * each return. A failed login, a server error or unparsable XML each yields an empty list.
 */
using System;
using System.Collections;
using System.Resources;

namespace BrameRia.RedDog
{
	public class SearchResultLoader
	{
		public static System.Collections.ArrayList LoadSearchResults(int structureIndex, System.Resources.ResourceManager resources)
		{
			// The selected index is global connection state, so it is saved here and put back on
			// every return path below.
			int previousIndex = AppState.Connection.GetSelectedIndex();
			AppState.Connection.SetSelectedIndex(structureIndex);

			System.Collections.ArrayList structures = new System.Collections.ArrayList(); //block structure for several masks
			string command = "readstruct base";

			bool loggedIn;
			if(!AppState.Connection.IsServerLoginOK())
			{
				loggedIn = AppState.Connection.ServerAutoLogin();
				if(!loggedIn)
				{
					AppState.Connection.SetSelectedIndex(previousIndex);
					return structures;
				}
			}
			AppState.Connection.ResetServerError();
			AppState.Connection.ResetServerParameter();
			AppState.Connection.AddServerParameter("cmd", command);

			string response = AppState.Connection.HttpAutoRequest(AppState.Connection.GetServerCall());

			if(AppState.Connection.IsServerError())
			{
				// Error 251 gets its own notice, suppressed when AppState.IsCancelled is set; any
				// other error code shows a generic connect error.
				if(AppState.Connection.GetServerError() == 251)
				{
					if(!AppState.IsCancelled)
					{
						System.Windows.Forms.MessageBox.Show(resources.GetString("frmSearchDlg.NoFirstImport"), resources.GetString("frmSearchDlg.Notice"));
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(resources.GetString("frmSearchDlg.ConnectError"));
				}
			}
			else //no server error
			{
				AppState.Connection.FindXMLValue("_g10_UsedTime", response);

				//load answer in xml document:
				System.Xml.XmlDocument document = new System.Xml.XmlDocument();
				try
				{
					document.LoadXml(response);
				}
				catch
				{
					BrameRia.RedDog.MsgDialog.ErrorDialog errorDialog = 
						new BrameRia.RedDog.MsgDialog.ErrorDialog(
							                                                   resources.GetString("frmSearchDlg.XmlRequestError2"),
																			   response,
																			   true,
																			   resources
						);
					errorDialog.ShowDialog();
					AppState.Connection.SetSelectedIndex(previousIndex);
					return structures;
				}
				System.Xml.XmlElement root = document.DocumentElement;
				System.Xml.XmlNode node = root.FirstChild;

				// The XPath is absolute, so only _g10_body elements directly under a document
				// element named root are read; each child of a body becomes one ResultNode.
				System.Xml.XmlNodeList bodies = root.SelectNodes("/root/_g10_body");
				for (int i = 0; i < bodies.Count; i++)
				{
					node = bodies.Item(i);
					node = node.FirstChild;

					ResultNode resultNode;
					ResultField field = new ResultField("test");

					while (node != null)
					{
						string nodeName = node.Name;
						resultNode = new ResultNode(nodeName);
						//soft Attribut abfragen
						for (int a = 0; a < node.Attributes.Count; a++)
						{
							string attributeName = node.Attributes[a].Name; //Soft
							string attributeValue = node.Attributes[a].Value;
							switch(attributeName)
							{
								case "Soft":
									// Convert.ToBoolean accepts only true or false in any letter
									// case; any other value throws a FormatException that is not
									// caught here.
									resultNode.IsSoft = Convert.ToBoolean(attributeValue);
									break;
							}
						}
						field = new ResultField("Free Words in Structur");
						// Every node starts with this pseudo-field, so Children[0] is always it
						// and the real fields follow from index 1.
						resultNode.Children.Add(field);
						for (int c = 0; c < node.ChildNodes.Count; c++)
						{
							string childName = node.ChildNodes[c].Name;
							field = new ResultField(childName);
							int grandChildCount = node.ChildNodes[c].ChildNodes.Count;
							int maxDepth = 0;
							// maxElementDepth stays -1 unless the child has a grandchild that is
							// not a text node; e.g. <Name>abc</Name> keeps -1 and becomes a field,
							// while <Group><A/></Group> sets it to 0.
							int maxElementDepth = -1;
							if(grandChildCount > 0)
							{
								int depth = 0;
								for(int g = 0; g < node.ChildNodes[c].ChildNodes.Count; g++)
								{
									depth = node.ChildNodes[c].ChildNodes[g].ChildNodes.Count;
									if(depth > maxDepth)
									{
										maxDepth = depth;
									}
									if(node.ChildNodes[c].ChildNodes[g].Name != "#text" && 
										depth > maxElementDepth)
									{
										maxElementDepth = depth;
									}
								}
							}
							// Children with non-text grandchildren are treated as nested groups
							// and get no ResultField; only a console line is written for them.
							if(
								node.ChildNodes[c].ChildNodes.Count > 0 &&
								maxElementDepth > -1
								)
							{
								System.Console.WriteLine("ff");
							}
							else
							{
								// Hide, Coupled and Cleaner are copied onto the field; other
								// attributes are ignored.
								for (int k = 0; k < node.ChildNodes[c].Attributes.Count; k++)
								{
									string fieldAttributeName = node.ChildNodes[c].Attributes[k].Name; //Hide
									string fieldAttributeValue = node.ChildNodes[c].Attributes[k].Value;
									switch(fieldAttributeName)
									{
										case "Hide": field.Hidden = Convert.ToBoolean(fieldAttributeValue); break;
										case "Coupled": field.CoupledWith = fieldAttributeValue; break;
										case "Cleaner": field.Cleaner = fieldAttributeValue; break;
									}
								}
								// ResultField is a struct, so Add stores a boxed copy; the
								// attributes must be set before this call to reach the stored
								// entry.
								resultNode.Children.Add(field);
							}
						}
						// The boxed copy shares its Children list with the local, so all fields
						// added above are part of it.
						structures.Add(resultNode);
						node = node.NextSibling;
					}
				}
			}

			AppState.Connection.SetSelectedIndex(previousIndex);

			return (structures);
		}

		// structure for dialogues
		public struct ResultNode
		{
			public string Name;
			public bool IsSoft;
			public System.Collections.ArrayList Children;
			public int Index;
			public bool IsVisible;
			public int Depth;
			public int[] Offsets;

			/// <summary>
			/// Index and Depth start at -1, IsVisible is true and Offsets is a fresh 128-element
			/// array of zeros.
			/// </summary>
			public ResultNode(string Name)
			{
				this.Name = Name;
				IsSoft = false;
				Children = new System.Collections.ArrayList();
				Index = -1;
				IsVisible = true;
				Depth = -1;
				Offsets = new int[128];
			}
		}

		public struct ResultField //structure for dialogues
		{
			public string Label;	
			public string CoupledWith;
			public string Cleaner;
			public bool Hidden;

			public ResultField(string Name)
			{
				Label = Name;
				CoupledWith = ""; 
				Cleaner = "";
				Hidden = false;
			}
		}
	}
}
