using System;
using System.Collections;
using System.Text;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// Query evaluation over the neurons and structure nodes.
	/// </summary>
	public class SearchIndexer
	{
		public static ArrayList LookupRecordIds(int x,int y,string Col,string IDXs)
		{
			ArrayList AL = new ArrayList();
			string cnts;
			if(IDXs.Length > 0)
			{
				cnts = Settings.DataCodec.Decrypt(IDXs);
			}
			else
			{
				cnts = "";
			}
			string[] IDXReihen = cnts.Split(';');
			for(int i=0;i<IDXReihen.Length-1;i++)
			{
				string[] IDXSplitter = IDXReihen[i].Split('.');
				if (x == Convert.ToInt32(IDXSplitter[1]) && y == Convert.ToInt32(IDXSplitter[2]))
				{
					AL.Add(Convert.ToInt32(IDXSplitter[0]));
				}
			}
			return AL;
		}
		/// <summary>
		/// Searchfunction for SearchserverII
		/// </summary>
		/// <returns>Searchresult StringBuilder</returns>
		public static StringBuilder RunQuery(string LUC,int MoreInfos,int IDXs)
		{
			//Searching in the Neuronen 4 the attributes in kh or all attributes expected are in
			//The result is chained together with like and or and
			StringBuilder AL = new StringBuilder();
			SortedList Hits = new SortedList();
			SortedList Refine = new SortedList();
			SortedList AlleHits = new SortedList();
			SortedList NodeHits = new SortedList();
			SortedList ColList = new SortedList();
			string Befehl = LUC.ToLower();
			bool notln = false;
			Befehl = Befehl.Replace("  "," ");
			//split String at where
			//fiind the index for the WHERE clause
			int WhereIndex = Befehl.IndexOf("where");
			if(WhereIndex < 0)
			{
				ServerError.SetError(151, "");
				return AL;
			}
			string PreCondition = Befehl.Substring(0,WhereIndex - 1);
			//position Index to where
			WhereIndex = WhereIndex + 6;
			if(WhereIndex >= Befehl.Length)
			{
				ServerError.SetError(152, "");
				return AL;
			}
			Befehl = Befehl.Substring(WhereIndex);
			//find the index for the orderby clause
			int OBIndex = Befehl.IndexOf("orderby");
			string Ausdrueke;
			string OrderbyExp;
			if(OBIndex > -1)
			{
				//split the where expresion and the orderby expresion
				Ausdrueke = "(" + Befehl.Substring(0,OBIndex - 1) + ")";
				OBIndex = OBIndex + 8;
				OrderbyExp = Befehl.Substring(OBIndex);
			}
			else
			{
				Ausdrueke = "(" + Befehl + ")";
				OrderbyExp = "";
			}
			//any condition other than "*"
			if(Ausdrueke != "(*)")
			{
				//count the employed brackets 
				string Klammern = Ausdrueke.Replace("(", "");
				int AL_Count = Ausdrueke.Length - Klammern.Length;
				PreCondition=StructNodes.ResolveNodes(PreCondition);
				Ausdrueke=StructNodes.TranslateExpression(Ausdrueke,' ',true);
				OrderbyExp=StructNodes.TranslateExpression(OrderbyExp,',',false);
				if(ServerError.HasError())
				{
					AL.Append("0 Hits ");
					return AL;
				}

				int moAnfang = 0;
				int moEnde = 0;
				string CText="";
				int b;

				for (int prim = 0; prim < AL_Count; prim++) 
				{
					// find the next not processed group 
					FindParentheses(out moAnfang, out moEnde, Ausdrueke);
					CText = Ausdrueke.Substring (moAnfang + 1, moEnde - moAnfang - 1);
					// now replace any or or and in the condition of this group
					CText = CText.Replace (" or ", "#");
					string[] Or = CText.Split ('#');
					
					for (int or = 0; or < Or.Length; or++) 
					{
						Or[or] = Or[or].Replace (" and ", "#");
						string[] and = Or[or].Split ('#');
						
						for (int ii = 0; ii < and.Length; ii++) 
						{
							and[ii]=and[ii].Trim();
							// x) means the condititons refer to all neurons because
							// of a select in an other statement
							if(and[ii].Length >= 3 && and[ii].Substring(0,3) == "&&R")
							{
								notln = false;
								string ors = and[ii].Substring(3);
								string[] IDXNrs = ors.Split(';');
								string ergs = "ggtg";
								for (b=0; b < IDXNrs.Length - 1; b++) 
								{
									Hits.Add(int.Parse(IDXNrs[b]), ergs);
								}
							}
							else
							{
								//execute the condition
								// precondition refers to the relationships of the declensions
								// condtion  is the evaluated element, initially notln found
								notln = false;
								// make a array out of all relationships
								string[] ConditionArray = PreCondition.Split(';');
								// loop through the relationships
								// in case of multiple relationship bindings in the PrconditionArray
								// the results of the seach is added up
								for (int con = 0; con < ConditionArray.Length - 1; con++) 
								{
									//exectutes the relationship condition string 
									//if found Hits contains the maching neurons number as Key and the value is
									//the result of the information part
									//if not found notln (not exclude) is set true
									NodeHits = Neuronen.ParseSearchExpression (ConditionArray[con], "", and[ii], out notln);
									//add result to return 
									for (int h = 0; h < NodeHits.Count; h++) 
									{
										Hits.Add(NodeHits.GetKey(h), NodeHits.GetByIndex(h));
									}
								}
							}
							// process hits element of the actual brackets, initialy nothing is exist
							// if it is the first search, add the hits
							// to the colection, else search for the hits already found and delete them 
							// if not present.
							// Excluding conditions are collected separately and removed afterwards.
							if (!notln) 
							{
								if (ColList.Count == 0)
								{
									for (int h=0; h < Hits.Count; h++) 
									{
										ColList.Add(Hits.GetKey(h), Hits.GetByIndex(h).ToString());
									}
									Hits.Clear();
								}
								else
								{
									int h = 0;
									while (h < ColList.Count) 
									{
										// Remove current element.
										bool cont = Hits.Contains(ColList.GetKey(h));
										if(!cont)
										{
											ColList.RemoveAt(h);
										}
										else
										{
											h++;
										}
									}
									Hits.Clear();
								}
								//Stop processing the actual group if no hits left
								if(ColList.Count == 0)
								{
									break;
								}
							}
							else
							{
								if (ii == 0 && Refine.Count == 0)
								{
									for (int h=0; h < Hits.Count; h++) 
									{
										Refine.Add(Hits.GetKey(h), Hits.GetByIndex(h).ToString());
									}
									Hits.Clear();
								}
								else
								{
									int h = 0;
									while (h < Hits.Count) 
									{
										bool cont = Refine.Contains(Hits.GetKey(h));
										if(!cont)
										{
											Refine.Add(Hits.GetKey(h),Hits.GetByIndex(h).ToString());
										}
										else
										{
											h++;
										}
									}
									Hits.Clear();
								}
							}
						}
						// remove the excluded hits
						for (int cl = 0; cl < Refine.Count; cl++) 
						{
							int pos = ColList.IndexOfKey(int.Parse(Refine.GetKey(cl).ToString()));
							if(pos > -1)
							{
								ColList.RemoveAt(pos);
							}
						}
						// don t rely on the ArrayList.capacity property
						// for example, the capacity of the array does not
						// change synchronously to the removing
						// after the removal of elements, set the array
						// to an array of its  exact size.
						ColList = Settings.ResultFilter.ArrayCapacity(ColList,IDXs);
						//add or results
						if(or == 0)
						{
							for (int cl = 0; cl < ColList.Count; cl++) 
							{
								if(!AlleHits.Contains(ColList.GetKey(cl)))
								{
									AlleHits.Add(ColList.GetKey(cl), ColList.GetByIndex(cl).ToString());
								}
							}
							ColList.Clear();
						}
						else
						{
							for (int cl = 0; cl < ColList.Count; cl++) 
							{
								if(!AlleHits.Contains(ColList.GetKey(cl)))
								{
									AlleHits.Add(ColList.GetKey(cl), ColList.GetByIndex(cl).ToString());
								}
							}
							ColList.Clear();
						}
					}
					AL.Append("\n Results OR Together: " + AlleHits.Count.ToString());
					// build strinbuilder with the hits
					StringBuilder SB = new StringBuilder();
					string cts = "";
					for (int cl = 0; cl < AlleHits.Count; cl++) 
					{
						SB.Append(AlleHits.GetKey(cl)+";");
					}
					cts = SB.ToString();
					//replace the group with a node containign the seach result and evaluate new until all grous are processed
					if(moEnde+1 > Ausdrueke.Length)
					{
						Ausdrueke = Ausdrueke.Substring(0,moAnfang - 1) + "&&R" + cts;
						AL = null;
						AL = new StringBuilder();
						AL.Append(AlleHits.Count.ToString()+ " Hits "+ cts);
						AlleHits.Clear();
					}
					else
					{
						Ausdrueke = Ausdrueke.Substring(0,moAnfang) + "&&R" + cts + Ausdrueke.Substring(moEnde + 1);
						AL = null;
						AL = new StringBuilder();
						AL.Append(AlleHits.Count.ToString()+ " Hits "+ cts);
						AlleHits.Clear();
					}
				}
				//results from normal condition
				return AL;
			}
			PreCondition=StructNodes.TranslateExpression(PreCondition,',',false);
			OrderbyExp=StructNodes.TranslateExpression(OrderbyExp,',',false);
			string[] x2y = PreCondition.Split('.');
			if(x2y[0] == "-1")
			{
				ServerError.SetError(153, "");
				return AL;
			}
			int iL = int.Parse(x2y[0]);
			StructNodes sCur = (StructNodes)StructNodes.arrStruc[iL];
			int moCou = (int)(sCur.EndAtNode - sCur.StartAtNode + 1) ;
			AL.Append(moCou.ToString() + " Hits ");
			if(OrderbyExp.Length > 0)
			{
				int x;
				string[] orderbyExpr = OrderbyExp.Split('.');
				int ix = int.Parse(orderbyExpr[0]);
				int iy = int.Parse(orderbyExpr[1]);
				for (x = (int)sCur.StartAtNode; x <= sCur.EndAtNode; x++) 
				{
					Neuronen Nur = (Neuronen) Neuronen.arrNeuro[x];
					if(!Hits.Contains(Nur.merkmale[iy]))
					{
						Hits.Add(Nur.merkmale[iy], x.ToString() + ";");
					}
					else
					{
						int ca = Hits.IndexOfKey(Nur.merkmale[iy]);
						string cas = Hits.GetByIndex(ca).ToString();
						Hits.SetByIndex(ca, cas + x.ToString() + ";");
					}
				}
				for (x = 0; x < Hits.Count; x++) 
				{
					AL.Append(Hits.GetByIndex(x));
				}
			}
			return AL;
		}
		/// <summary>
		/// Finds the innermost bracket pair: the last opening bracket
		/// before the first closing bracket.
		/// Returns 0 if a closing bracket is found, else -1.
		/// </summary>
		public static int FindParentheses(out int AL_Anfang,out int AL_Ende,string LUC)
		{
			AL_Anfang = 0;
			AL_Ende = 0;
			for (int i = 0; i < LUC.Length;i++)
			{
				string chrs =LUC.Substring(i,1);
				switch(chrs)
				{
					case "(":
						// A Bracket is found set first Position
						AL_Anfang = i;
						break;
					case ")":
						// A Bracket is found set Ending Position
						AL_Ende = i;
						//finished
						return 0;

				}
			}
			return -1;
		}

		/// <summary>
		/// This function runs the conditions in all possible combinations,
		/// starting with the most conditions, and gives back all Hits
		/// </summary>
		public static StringBuilder SearchAllCombinations(string x,int MoreInfos,string IDXs)
		{
			int z = 0;
			string searchinTemp="";
			string StructureKnot="";
			byte[] BitComp;
			int Base;
			byte Bit;
			int ii;
			BitComp = new byte[8];
			BitComp[0] = 1;
			BitComp[1] = 2;
			BitComp[2] = 4;
			BitComp[3] = 8;
			BitComp[4] = 16;
			BitComp[5] = 32;
			BitComp[6] = 64;
			BitComp[7] = 128;
			StringBuilder Ergebnis;
			string[] Ergstrings;
			int MaximumBuildIn =	ServerError.DefaultLimit+ServerError.PageSize-1;
			ArrayList subStatementList = new ArrayList();
			ArrayList SLList = new ArrayList();
			int whereIndex = x.IndexOf(" where ");
			string Ausdrueke = x.Substring(whereIndex+7);
			searchinTemp = x.Substring(0,whereIndex);
			Ausdrueke = Ausdrueke.Replace(" and ","#");
			string[] Bedingung = Ausdrueke.Split('#');
			//number of conditions
			z = Bedingung.Length;
			for(int i=0;i < z;i++)
			{
				// save all conditions datasets
				subStatementList.Add(Bedingung[i]);
			}
			// calculate the maximum value that presents every possible combination
			Base = 2;
			for(int i=1;i < z;i++)
			{
				Base = Base * 2;
			}
			// build all condition combinations
			for(int k=z;k > 0;k--)
			{
				// Loop through all number from minimum up to maximum
				for (int jj=1; jj < Base; jj++) 
				{
					ii = 0;
					StructureKnot="";
					// loop thru the conditions
					for (int j=0; j < z; j++) 
					{
						Bit = (byte)(BitComp[j] & jj);
						if(Bit == BitComp[j])
						{
							if(ii > 0)
							{
								StructureKnot = StructureKnot + " and ";
							}
							StructureKnot = StructureKnot + subStatementList[j].ToString();
							ii++;
						}
					}
					// check len of combination with actual number of searchexpresions
					if(ii == k)
					{
						Ergebnis = CommandDispatcher.ExecuteCommand("select " + searchinTemp + " where "  + StructureKnot,1,IDXs);
						string ss = Ergebnis.ToString();
						int ClIndH = ss.IndexOf(" Hits ");
						// process the result an chain together to one search string
						Ergstrings=Ergebnis.ToString().Substring(ClIndH+6).Split(';');
						for (int h = 0; h < Ergstrings.Length - 1; h++) 
						{
							if(!SLList.Contains(Ergstrings[h]))
							{
								SLList.Add(Ergstrings[h]);
							}
							// check if the maximum value of hits is already reached
							if (SLList.Count >= MaximumBuildIn) 
							{
								// results to string
								// number of hits and hits
								Ergebnis = new StringBuilder();
								Ergebnis.Append(SLList.Count.ToString()+ " Hits ");
								for (int ch = 0; ch < SLList.Count; ch++) 
								{
									if(ch > 0)
									{
										Ergebnis.Append(";");
									}
									Ergebnis.Append(SLList[ch].ToString());
								}
								return Ergebnis;
							}
						}
					}
				}
			}
			// end of subsearch
			// results to string
			// number of hits and hits
			Ergebnis = new StringBuilder();
			Ergebnis.Append(SLList.Count.ToString()+ " Hits ");
			for (int ch = 0; ch < SLList.Count; ch++) 
			{
				if(ch > 0)
				{
					Ergebnis.Append(";");
				}
				Ergebnis.Append(SLList[ch].ToString());
			}
			return Ergebnis;
		}
		/// <summary>
	/// Lists the given neurons; the part after " with " names structure nodes that are applied before and after the listing
	/// </summary>
	public static StringBuilder RunFilteredSearch(string x,int MoreInfos)
	{
		string SearchExpresion = " with ";
		string info = "";
		StringBuilder AL = new StringBuilder();
		x = x.Replace("  "," ");
		string xx = x.ToLower();
		int imoraus = xx.IndexOf(SearchExpresion);
		ServerError.ClearError();
		string whereausd;
		if(imoraus > -1)
		{
			whereausd =  xx.Substring(0,imoraus);
			xx = xx.Substring(imoraus + SearchExpresion.Length);
		}
		else
		{
			whereausd =	xx;
			xx = "";
		}
		if(xx.ToLower() == "nodeonly")
		{
			xx = "";
		}
		string[] MoreInfos2= xx.Split(';');
		string[] MoreInfos1 = whereausd.Split(';');
		bool excludeknots = false;
		bool nodefeatures = false;
		if(MoreInfos2.Length == 1 && MoreInfos2[0].Length < 1)
		{
			nodefeatures =  true;
			excludeknots = false;
		}
		else if(MoreInfos2.Length > 0)
		{
			excludeknots =  true;
			if(MoreInfos2.Length == 1 && MoreInfos2[0].Length < 2)
			{
				nodefeatures = true;
			}
			else
			{
				for (int Gr = 0; Gr < MoreInfos2.Length; Gr++) 
				{
					string whereConditions = "";
					int whereconIndex = MoreInfos2[Gr].IndexOf(" where ");
					if(whereconIndex > -1)
					{
						whereConditions = MoreInfos2[Gr].Substring(whereconIndex + 7);
						MoreInfos2[Gr] = MoreInfos2[Gr].Substring(0,whereconIndex);
					}
					MoreInfos2[Gr] = StructNodes.TranslateExpression(MoreInfos2[Gr],';',false);
					if(ServerError.HasError())
					{
						return AL;
					}
					StructNodes.ApplyChecked(MoreInfos2[Gr],true,whereConditions);
				}
			}
		}
		if(ServerError.HasError())
		{
			return AL;
		}
		for (int o1 = 0; o1 < MoreInfos1.Length; o1++) 
		{
			int Or = int.Parse(MoreInfos1[o1]);
			if(Or > -1  &&  Or < Neuronen.NeuroCounter)
			{
				if(nodefeatures)
				{
					AL.Append( Neuronen.ExportNode(Or, MoreInfos, info,excludeknots));
				}
				else
				{
					AL.Append( Neuronen.ExportNodeFiltered(Or, MoreInfos, info));
				}

				if(MoreInfos == 0)
				{
					AL.Append("\n");
				}
			}
		}
		if(MoreInfos2.Length > 0 && !nodefeatures)
		{
			for (int Gr = 0; Gr < MoreInfos2.Length; Gr++) 
			{
				StructNodes.ApplyChecked(MoreInfos2[Gr],false,"");
			}
		}
		return AL;
	}
	}
}
