/*
 * Holds records, each tied to a structure node through mainstruct and carrying a list of field
 * values, and stores them either in the in-memory list arrNeuro or, when Settings.NeuronsPersisted
 * is set, in three files that stay open. The .ndd file starts with a serialized record count
 * followed by serialized records, the .ndx file holds one 8-byte offset per handle, and the .nfa
 * file holds one fixed-size parent entry per handle. OpenStorage must run before GetNeuron,
 * AppendNeuron or the parent-entry calls, and CloseStorage releases the streams and in-memory
 * state. Above the storage layer, export methods render a record and what it links to as indented
 * text or XML, CheckFetchRules tests a record against per-field rules, and ParseSearchExpression
 * resolves a query to record handles through the word list.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.Win32;

namespace  DalbeLia.SearchServer
{
	/// <summary>
	/// Zusammenfassung für Neuronen.
	/// </summary>
	[Serializable]
	 public class Neuronen
{
		/// <summary>
		/// Index into StructNodes.arrStruc; the node found there names this record's fields and
		/// supplies their aliases, rules and relation specs.
		/// </summary>
		public int mainstruct = 0 ;
		/// <summary>
		/// Handle of the parent record, -1 when there is none. It is copied into the parent file,
		/// and in debug mode the exports recurse into it.
		/// </summary>
		public int father = 0 ;
		public short DocType = 0 ;
		/// <summary>
		/// Set by SetDuplicatesFromString to the handle of the record that lists this one among its
		/// Doubles; -1 otherwise.
		/// </summary>
		public int Masterdouble = 0 ;
		/// <summary>
		/// Ten handle slots filled from the front. Every reader stops at the first negative slot,
		/// so -1 marks the end of the list.
		/// </summary>
		public int[] Doubles = null;
		public bool Hide = false ;
		public UInt16 Rights = 0 ;
		public bool Deleted = false;


		/// <summary>
		/// Holds boxed EinMerkmal values. Because they are structs, a changed value has to be put
		/// back into the list, as CheckFetchRules does with RemoveAt and Insert.
		/// </summary>
		public ArrayList merkmale = null; // ArrayList (EinMerkmal(inhalt,strukturnr))
		public ArrayList properties = null ;
		/// <summary>
		/// When not null, an in-memory copy of the parent file with one FatherEntry per handle.
		/// ReadFatherEntry and WriteFatherEntry then use it instead of the .nfa stream.
		/// </summary>
		public static ArrayList AllNFAs = null;
		
		
		/// <summary>
		/// One field value. StrNummer indexes the node's StructVariantD, and when IsRelation is
		/// true, Inhalt holds a record handle as decimal text, which the exports read with
		/// int.Parse.
		/// </summary>
		[Serializable]
		public struct EinMerkmal
		{
			public string Inhalt ;
			public short StrNummer ;
			public Boolean IsRelation ;
						

			public EinMerkmal( string Inhalt, short StrNummer, Boolean IsRelation )
			{
				this.Inhalt = Inhalt ;
				this.StrNummer = StrNummer ;
				this.IsRelation = IsRelation ;
			}
		}
		
		/// <summary>
		/// Mirrors one .nfa entry: two Int32 values, two bools and a UInt16, which BinaryWriter
		/// writes as 4+4+1+1+2 = 12 bytes.
		/// </summary>
		public struct FatherEntry
		{
			public int father ;
			public int Masterstrukt ;
			public bool Hide ;
			public bool Deleted;
			public UInt16 Rights ;
			
			/// <summary>
			/// The argument is ignored. The constructor gives father and Masterstrukt the value -1,
			/// whereas a default struct would have 0, which is a valid handle.
			/// </summary>
			public FatherEntry( int dummy )
			{
				father = -1 ;
				Masterstrukt = -1 ;
				Hide = false ;
				Deleted = false;
				Rights = 0 ;
			}
		}

		/// <summary>
		/// One word of a phrase search, with where it sits in the query (Position), where it was
		/// found in the record text (PosInContent), and how it joins the word before it (Kind).
		/// </summary>
		public struct EineVerknuepfung
		{
			public string Wort ;
			public int Position ;
			public int PosInContent ;
			public short Kind ;

			public EineVerknuepfung( string wort, string suchstring )
			{
				
				// Everything from the first '*' on is dropped, so "haus*" is matched as the
				// substring "haus".
				int hpos = wort.IndexOf("*");
				if (hpos > -1)
				{
					wort = wort.Substring(0, hpos);
				}


				Wort = wort ;
				// IndexOf finds the first occurrence, so a repeated word takes the position and
				// Kind of its first appearance in the query.
				Position = suchstring.IndexOf( wort ) ;
				PosInContent = -1 ;
				Kind = -1 ;

				// Kind comes from the character just before the word: space gives 1, '?' gives 2,
				// '-' gives 3, the start of the string gives 0, and any other character leaves -1.
				// In "rot-wein", "wein" is at 4, the character at 3 is '-', so Kind is 3.
				if ( ( Position-1 ) > -1 )
				{
					switch ( suchstring.Substring( Position-1, 1 ) )
					{
						case " ":
							Kind = 1 ;
							break ;
						case "?":
							Kind = 2 ;
							break ;
						case "-":
							Kind = 3 ;
							break ;
					}
				}
				else
				{
					Kind = 0 ;
				}
			}

		}
		
		/// <summary>
		/// Creates an empty record with no parent, no master and no duplicates, and the default
		/// properties from Properties.CreateDefaultProperties.
		/// </summary>
		public Neuronen(int mainstruct, short DocType ) 
		{
			this.mainstruct =  mainstruct ;
			this.DocType = DocType ;
			this.father = -1 ;

			this.merkmale = new ArrayList();
			this.properties = Properties.CreateDefaultProperties();
			this.Masterdouble = -1 ;
			// All ten slots start at -1, which readers treat as an empty duplicate list.
			this.Doubles = new int[10];
			
			for (int i = 0; i < 10; i++)
			{
				this.Doubles[i] = -1;
			}

			this.Hide = false ;
			this.Deleted = false;
			this.Rights = 0 ;

		}
		
		/// <summary>
		/// In-memory records indexed by handle. GetNeuron reads from it when NeuronsPersisted is
		/// false, and RewriteAllNeurons writes it out to disk.
		/// </summary>
		public static ArrayList arrNeuro = new ArrayList();

		[Serializable]
		public struct EinProperty
		{
			public int Type ;
			public Object Inhalt ;
		}
		
		/// <summary>
		/// Number of stored records. In persisted mode it is also the first object serialized at
		/// offset 0 of the .ndd file, and it is rewritten after every append.
		/// </summary>
		public static int NeuroCounter = 0;

		 public static string NeuroSwapFile = "";
		 public static string NeuroSwapFileIndex = "";
		 public static string NeuroFatherFile = "";
		
		/// <summary>
		/// Shared by LoadNeuronFromSwap for every read; CloseStorage replaces it.
		/// </summary>
		static BinaryFormatter swapFormatter = new BinaryFormatter();

		/// <summary>
		/// Opened by OpenStorage in persisted mode and kept open until CloseStorage, so every read
		/// and write goes through these shared positions.
		/// </summary>
		static Stream myNeuroSwapFileStream ;
		static Stream myNeuroSwapFileIndexStream ;
		static Stream myNeuroFatherFileStream ;

		/// <summary>
		/// The reader and writer wrap the same index stream and share its position, so every use
		/// seeks before reading or writing.
		/// </summary>
		static BinaryReader indexReader ;
		static BinaryWriter indexWriter;

		static BinaryReader fatherReader;
		static BinaryWriter fatherWriter;

		/// <summary>
		/// Renders one record and, recursively, what it links to. Format 0 gives indented debug
		/// lines, 1 gives XML named by aliases, 2 gives XML named N&lt;struct&gt; and
		/// N&lt;struct&gt;_&lt;field index&gt;, and 99 gives the bare values joined by spaces.
		/// Relations turns on following relation fields and relation specs. A deleted record yields
		/// "", and the callers skip empty results.
		/// </summary>
		public static string ExportNode(int Neurohdl, int format, string indent, bool Relations)
		{
			string doublesText;
			string result = "";
			 int i;
			 string step  = "   "; 
			 int arrLength  ;
			 string escaped = ""  ; 
			 Neuronen.EinMerkmal merkmal ; 
			 StructNodes node;
			 Neuronen neuron;
			
			// Aliases already written from the master record. The field loop below checks it so
			// that a field written once is not written again.
			System.Collections.SortedList shownAliases = new SortedList ();
			
			 neuron = GetNeuron(Neurohdl) ;
			 
			 if (neuron.Deleted) { return ""; }
			
			node = (StructNodes)StructNodes.arrStruc[neuron.mainstruct] ;

			
			doublesText = "";

			// Joins the duplicate handles up to the first negative slot. For Doubles {7, 9, -1,
			// ...} the result is "7;9".
			for ( int Dbl = 0; Dbl < neuron.Doubles.Length && neuron.Doubles[Dbl] > -1; Dbl++)
			{
				if ( doublesText.Length > 0) {doublesText += ";" ;}
				doublesText += neuron.Doubles[Dbl] ; 
			}
			
			
			if (format == 0)
			{
				// debug
				result =   indent +@">"+ node.NodeAllias+"  (Father="+neuron.father.ToString() + ") (Type="+
					neuron.DocType+") (hdl="+Neurohdl.ToString()+")" +  
					neuron.Deleted.ToString() ;

				if ( Settings.IsPdfMode ) { result += Properties.BuildPropertiesText(neuron, format, indent + step);}

			}

			if (format == 1)
			{
				// Only the format-1 header carries the duplicate list (Dbl) and the master handle
				// (Mst).
				result = "<" + node.NodeAllias + " Hdl=\"" + Neurohdl + "\" Fhdl=\"" + neuron.father.ToString() + "\" Type=\"" + neuron.DocType.ToString() + "\" Dbl=\"" + doublesText + "\" Mst=\"" + neuron.Masterdouble + "\">";
				if ( Settings.IsPdfMode ) { result += Properties.BuildPropertiesText(neuron, format, "");}
			}
			if (format == 2)
			{
				result = "<N" + neuron.mainstruct + " Hdl=\"" + Neurohdl + "\" Fhdl=\"" + neuron.father.ToString() + "\" Type=\"" + neuron.DocType.ToString() + "\">";
				if ( Settings.IsPdfMode ) { result += Properties.BuildPropertiesText(neuron, format, "");}
			}

			
			
			
			int hl = Neurohdl ;
			Neuronen master = neuron ;
			// Because && binds tighter than ||, this block runs whenever IsUnicodeText is set, or
			// when IsLanguageSwitched is set and the record has a master or duplicates.
			if ( (neuron.Masterdouble > -1 || neuron.Doubles[0] > -1) && Settings.IsLanguageSwitched || Settings.IsUnicodeText)
			{
				// For a duplicate, the fields come from its master and hl becomes the master's
				// handle; otherwise master stays the record itself.
				if ( neuron.Masterdouble > -1 )
				{
					master = GetNeuron(neuron.Masterdouble);
					hl = neuron.Masterdouble;
				}

				node = (StructNodes)StructNodes.arrStruc[master.mainstruct] ;
				System.Console.WriteLine("TheMaster mainstruct= " + master.mainstruct);

				// Writes only the master's plain fields whose variant has no VariantRelation. j is
				// the position in merkmale, and format 2 uses it in the tag name.
				for (int j = 0 ; j < master.merkmale.Count ; j++)
				{	
					Neuronen.EinMerkmal masterMerkmal = (Neuronen.EinMerkmal)master.merkmale[j] ;
					
					System.Console.WriteLine("Unterstruc:" + masterMerkmal.StrNummer);

					StructVarianten variant = (StructVarianten)node.StructVariantD[masterMerkmal.StrNummer];

					if (                   
						masterMerkmal.IsRelation == false  &&  variant.VariantRelation.Length < 1 ) 
					{
						StructVarianten aStruVarianten = (StructVarianten)node.StructVariantD[masterMerkmal.StrNummer];
						if (format == 0)
						{
							result = result +"\n"+ indent  + step + aStruVarianten.VariantenAlias +"="+masterMerkmal.Inhalt.ToString();
						}
						if (format == 1)
						{
							escaped = XmlEscaper.Escape(masterMerkmal.Inhalt.ToString());
							if ( escaped.Length == 0 ) 
							{result = result + "<" + aStruVarianten.VariantenAlias+ "/>";}
							else
							{
								result = result + "<" + aStruVarianten.VariantenAlias+ ">"+ 
									escaped+ "</" + aStruVarianten.VariantenAlias+ ">";
							}
						}
						if (format == 2)
						{
							string escapedValue = XmlEscaper.Escape(masterMerkmal.Inhalt.ToString());
							if ( escapedValue.Length == 0 ) 
							{result = result + "<N" + master.mainstruct+ "_" + j.ToString() + "/>";}
							else
							{
								result = result + "<N" + master.mainstruct+ "_"+ j.ToString() + ">"+ 
									escapedValue+ "</N" + master.mainstruct+ "_"+ j.ToString() +">";
							}
						}
						
						// Remembers the alias so the per-handle loop below skips the same field.
						if (shownAliases.IndexOfKey (aStruVarianten.VariantenAlias)<0 ) 
						{shownAliases.Add(aStruVarianten.VariantenAlias , null) ;}
					}
				}
			}	

			
			// In Unicode-text mode the master and all its duplicates are walked, so the fields of
			// every copy appear; otherwise only the requested handle is.
			ArrayList handles 	= new ArrayList();
			if ( Settings.IsUnicodeText )
			{
				handles.Add (hl) ;
		
				for (int i1 = 0; i1 < master.Doubles.Length && master.Doubles[i1] > -1; i1++)
				{		
					handles.Add(master.Doubles[i1]) ;
				}
			}
			else
			{
				handles.Add(Neurohdl) ;
			}

			// neuron and node are reassigned on each pass, so after the loop they belong to the
			// last handle walked. The parent export and the closing tag below use those values.
			for (int i2 = 0; i2 < handles.Count ; i2++)	
			{
				neuron = GetNeuron((int)handles[i2]);
				node = (StructNodes)StructNodes.arrStruc[neuron.mainstruct] ;
				


				for ( arrLength = neuron.merkmale.Count , i = 0 ; i < arrLength ; i++ )
					
				{	
					merkmal = (Neuronen.EinMerkmal)neuron.merkmale[i] ;

					// A relation field holds the handle of another record, which is exported in
					// the same format. In format 0 the result gets the prefix "DR-->", and an
					// empty result from a deleted record is dropped.
					if (merkmal.IsRelation )
					{
						if (Relations)
						{
							int relatedHdl = int.Parse(merkmal.Inhalt.ToString()) ;

							if (format == 0)
							{
								string relatedText = ExportNode(relatedHdl, 0, indent + step, Relations);
								if ( relatedText.Length > 0 )
								{
									result = result +"\nDR-->"+ relatedText;
								}
							}
							if (format == 1)
							{
								result += ExportNode(relatedHdl, 1, "", Relations);
							}
							if (format == 2)
							{
								result += ExportNode(relatedHdl, 2, "", Relations);
							}
							if (format == 99)
							{
								result += ExportNode(relatedHdl, 99, indent + step, Relations);
							}
						}
					}
					else
					{
						StructVarianten variant = (StructVarianten)node.StructVariantD[merkmal.StrNummer];

						
						// Skips a field whose alias the master block already wrote.
						if (shownAliases.IndexOfKey(variant.VariantenAlias) < 0 ) 
						{
							if (format == 0)
							{
								result = result +"\n"+ indent + step + variant.VariantenAlias  +"="+ merkmal.Inhalt.ToString();
							}
							if (format == 1)
							{
								string escapedValue = XmlEscaper.Escape(merkmal.Inhalt.ToString());
								if ( escapedValue.Length == 0 ) 
									{result = result + "<" + variant.VariantenAlias+ "/>";}
								else
								{
									result = result + "<" + variant.VariantenAlias+ ">"+ 
										escapedValue+ "</" + variant.VariantenAlias+ ">";
								}
							}
							if (format == 2)
							{
								string escapedValue = XmlEscaper.Escape(merkmal.Inhalt.ToString());
								if ( escapedValue.Length == 0 ) 
									{result = result + "<N" + neuron.mainstruct+ "_" + i.ToString() + "/>";}
								else
								{
									result = result + "<N" + neuron.mainstruct+ "_"+ i.ToString() + ">"+ 
										escapedValue+ "</N" + neuron.mainstruct+ "_"+ i.ToString() +">";
								}
							}

							if (format == 99)
							{
								result = result + merkmal.Inhalt.ToString() + " "   ;
							}
						}
						
						
						// Outside debug mode the forward VariantRelation spec is followed, and in
						// debug mode the VariantRelationReverse spec is used instead.
						if (Settings.IsDebugMode==false)
						{
							if (variant.VariantRelation.Length > 0) 
							{
								if (Relations)
								{
									// The spec is split on ';' and space, and the loop stops
									// before the last piece, so it expects a trailing separator.
									// "3.2;" gives ["3.2", ""], which is one relation.
									string[] relations = variant.VariantRelation.Split(new char[] {';',' ',});
									for ( int i1 = 0 ; i1 < relations.Length -1 ; i1++ )
									{
										string[] relationParts = relations[i1].Split(new char[]{'.'});
										// Each relation is "struct.variant". For "3.2" the split
										// has two parts, so the inner loop runs once, with
										// parts[0] and parts[1] as the lookup's struct and
										// variant.
										for ( int j = 0 ; j < (relationParts.Length - 1) ; j++ )
										{
											// Asks the search index for record handles that match
											// this field's value with the "=" operator under the
											// given struct and variant, and exports each hit.
											ArrayList hits = SearchIndexer.LookupRecordIds(int.Parse(relationParts[0]),int.Parse(relationParts[1]),"=", merkmal.Inhalt.ToString());
								
											for (int k = 0 ; k < hits.Count ; k++)
											{
												int hitHdl = (int)hits[k];
										

												if (format == 0)
												{
											
													string hitText = ExportNode(hitHdl, 0, indent+step, Relations);
													if ( hitText.Length > 0 )
													{
														result = result+"\nSR-->" + hitText;
													}
												}
												if (format == 1)
												{
													// Nested XML exports pass true for Relations
													// regardless of the caller's flag.
													result += ExportNode(hitHdl, 1, "", true);
												}
												if (format == 2)
												{
													result += ExportNode(hitHdl, 2, "", true);
												}
												if (format == 99)
												{
													result += ExportNode(hitHdl, 99, indent+step, Relations);
												}

											}
										}
									}
								}
							}
						}
						else
						{
							if (variant.VariantRelationReverse.Length > 0) 
							{
								if (Relations)
								{
									string[] relations = variant.VariantRelationReverse.Split(new char[] {';',' ',});
									for ( int i1 = 0 ; i1 < relations.Length -1 ; i1++ )
									{
										string[] relationParts = relations[i1].Split(new char[]{'.'});
										for ( int j = 0 ; j < (relationParts.Length - 1) ; j++ )
										{
											ArrayList hits = SearchIndexer.LookupRecordIds(int.Parse(relationParts[0]),int.Parse(relationParts[1]),"=", merkmal.Inhalt.ToString());
								
											for (int k = 0 ; k < hits.Count ; k++)
											{
												int hitHdl = (int)hits[k];
										

												if (format == 0)
												{
											
													result = result+"\n" + ExportNode(hitHdl, 0, indent+step, Relations);
												}
												if (format == 1)
												{
													result += ExportNode(hitHdl, 1, "", true);
												}
												if (format == 2)
												{
													result += ExportNode(hitHdl, 2, "", true);
												}
												if (format == 99)
												{
													result += ExportNode(hitHdl, 99, indent+step, Relations);
												}

											}
										}
									}
								}
							} // reverse
						}



					}

				} // for MerkmalsLOOP

				
			} //for DOUBLELOOP

			// In debug mode the parent record is exported after all fields.
			if (neuron.father > -1 && Settings.IsDebugMode==true)
			{
				if (format == 0)
				{
					result = result +"\n"+ ExportNode(neuron.father, 0, indent+step, Relations);
				}
				if (format == 1)
				{
					result +=  ExportNode(neuron.father, 1, "", true);
				}
				if (format == 2)
				{
					result +=  ExportNode(neuron.father, 2, "", true);
				}
				if (format == 99)
				{
					result +=  ExportNode(neuron.father, 99, indent+step, Relations);
				}
			}

			// The closing tag uses the node of the last handle walked, so it matches the opening
			// alias only when that node is the same.
			if (format == 1)
			{
				result = result + "</" + node.NodeAllias + ">";
			}
			if (format == 2)
			{
				result = result + "</N" + neuron.mainstruct+ ">";
			}

			return result;
		}

		/// <summary>
		/// Checks each variant of the record's node against its Rule. Rules shorter than two
		/// characters are skipped. The field value is taken from merkmale at the same index as the
		/// variant and lowercased. The method returns false at the first variant that fails, and an
		/// "=:" rule instead rewrites the stored value.
		/// </summary>
		public static bool CheckFetchRules(Neuronen aNeuro)
		{
			// macht einen Aktiven CHEK auf das FetchRules:

			bool passed = true ;
			string ip0 = "" ;
			string rule  = "";


			StructNodes node = (StructNodes)StructNodes.arrStruc[aNeuro.mainstruct];
			for (int j = 0 ; j < node.StructVariantD.Count ; j++)
			{
				int q = 0 ;
				Neuronen.EinMerkmal merkmal ;

				DalbeLia.SearchServer.StructVarianten variant = (DalbeLia.SearchServer.StructVarianten)node.StructVariantD[j];
				rule = variant.Rule;
				if (rule == null) { rule = "" ;}

				string op0 = "" ;
				// Only rules of two or more characters are evaluated; null has already been turned
				// into "".
				if ( rule.Length > 1 )
				{
					merkmal = (Neuronen.EinMerkmal)aNeuro.merkmale[j];
					ip0 = merkmal.Inhalt.ToString();
					ip0 = ip0.ToLower();


					
					string ruleValue = "" ;
					
					// Operators are tried from the most specific to the least. Testing ">" before
					// ">=" would make ">=5" match ">", and any unmatched rule falls back to "=".
					if ( rule.IndexOf("=in[")>-1 )
					{
						op0 = "=in[" ;
					}
					else
                    if (rule.IndexOf("=from[") > -1)
					{
						op0 = "=from[" ;
					}
					else
                    if (rule.IndexOf(">=") > -1)
					{
						op0 = ">=" ;
					}
					else
                    if (rule.IndexOf("<=") > -1)
					{
						op0 = "<=" ;
					}
					else
                    if (rule.IndexOf(">") > -1)
					{
						op0 = ">" ;
					}
					else
                    if (rule.IndexOf("<") > -1)
					{
						op0 = "<" ;
					}
					else
                    if (rule.IndexOf("=~") > -1)
					{
						op0 = "=~" ;
					}
					else
                    if (rule.IndexOf("=:") > -1)
					{
						op0 = "=:" ;
					}
					else
					{
						op0 = "=" ;
					}

					double limit = 0 ;
					double actual = 0 ;

				 	switch ( op0)
					{
						case "=" :
							// Substring test: the rule text after "=" must appear in the
							// lowercased value. The rule "=ber" passes for "berlin".
							ruleValue = rule.Substring(1);
							if (ip0.IndexOf(ruleValue)< 0) 
							{passed = false ;}
							break ;
						case ">=":
							ruleValue = rule.Substring(2);
							// Numeric rules fail only when both sides parse. If the limit or the
							// value is not a number, the rule counts as passed. With ">=10" and
							// the value "7", 7 < 10 fails.
							if ( double.TryParse(ruleValue,System.Globalization.NumberStyles.Any, null, out limit ) )
							{
								if ( double.TryParse(ip0,System.Globalization.NumberStyles.Any, null, out actual ) )
								{
									if ( actual < limit ) {passed = false ;}
								}
							}
							break ;
						case "<=":
							ruleValue = rule.Substring(2);
							if ( double.TryParse(ruleValue,System.Globalization.NumberStyles.Any, null, out limit ) )
							{
								if ( double.TryParse(ip0,System.Globalization.NumberStyles.Any, null, out actual ) )
								{
									if ( actual > limit ) {passed = false ;}
								}
							}
							break ;
						case ">":
							ruleValue = rule.Substring(1);
							if ( double.TryParse(ruleValue,System.Globalization.NumberStyles.Any, null, out limit ) )
							{
								if ( double.TryParse(ip0,System.Globalization.NumberStyles.Any, null, out actual ) )
								{
									// Strictly greater than: the value equal to the limit fails.
									if ( actual <= limit ) {passed = false ;}
								}
							}
							break ;
						case "<":
							ruleValue = rule.Substring(1);
							if ( double.TryParse(ruleValue,System.Globalization.NumberStyles.Any, null, out limit ) )
							{
								if ( double.TryParse(ip0,System.Globalization.NumberStyles.Any, null, out actual ) )
								{
									if ( actual >= limit ) {passed = false ;}
								}
							}
							break ;
						case "=~" :
							ruleValue = rule.Substring(2);
							// The value passes if it contains any of the ';'-separated sound words
							// returned for the rule text.
							string[] soundWords = Settings.WordlistStore.Sound.GetSoundForWord(ruleValue).Split(';');

							bool soundFound  = false ;
							for ( int k = 0 ; k < soundWords.Length ; k++)
							{
								if ( ip0.IndexOf(soundWords[k]) > -1 ) {soundFound = true ;}
							}
							if ( soundFound == false ) {passed = false ;}
							break ;
							
						// Truncates the stored value instead of testing it. "=:2-3" takes three
						// characters from index 2, after clamping the start to the length and the
						// count to what remains, so "abcdefg" becomes "cde".
						case "=:" : // =:1-2
							ruleValue = rule.Substring(2);
							int dashPos = ruleValue.IndexOf("-");
							if (dashPos > -1)
							{
								int start = System.Convert.ToInt32(ruleValue.Substring(0, dashPos));
								int anzahl = System.Convert.ToInt32(ruleValue.Substring(dashPos + 1));
								if (start > merkmal.Inhalt.Length) { start = merkmal.Inhalt.Length; }
								if (start + anzahl > merkmal.Inhalt.Length) { anzahl = merkmal.Inhalt.Length - start; }
								// Works on the original Inhalt, not the lowercased copy, and
								// writes the struct back into the list because merkmal is a copy.
								merkmal.Inhalt = merkmal.Inhalt.Substring(start, anzahl);
								aNeuro.merkmale.RemoveAt(j);
								aNeuro.merkmale.Insert(j, merkmal);
							}
							else
							{
								// "=:n" keeps the first n characters.
								int anzahl = System.Convert.ToInt32(ruleValue);
								if (anzahl > merkmal.Inhalt.Length && q<anzahl)
								{
									anzahl = merkmal.Inhalt.Length;
									q+=anzahl;
								}
								merkmal.Inhalt = merkmal.Inhalt.Substring(0, anzahl);
								aNeuro.merkmale.RemoveAt(j);
								aNeuro.merkmale.Insert(j, merkmal);
							}
							break ;


						case "=from[": //=from[90 to 130]
							// Expects the rule to start with "=from[" and end with "]". "=from[90
							// to 130]" becomes "90 to 130", which splits at "to" into 90 and 130,
							// and int.Parse accepts the surrounding spaces. The value passes
							// unless it parses and lies outside 90..130 inclusive.
							ruleValue = rule.Substring(6, rule.Length - 1 - 6);
							int startfrom = ruleValue.IndexOf("to");
							int lower = int.Parse(ruleValue.Substring(0, startfrom));
							int upper = int.Parse(ruleValue.Substring(startfrom + 2));
							bool ip1 = double.TryParse(ip0, System.Globalization.NumberStyles.Any, null, out actual);
							if (ip1)
							{
								if (actual < lower || actual > upper ) { passed = false; }
							}
							break;

						case "=in[" : //=in[bbb,ccc,ddd]
							// "=in[bbb,ccc]" becomes "bbb,ccc". The value passes if it contains
							// any listed item as a substring.
							ruleValue = rule.Substring(4, rule.Length - 1 - 4);
							string[] allowed = ruleValue.Split(new char[] {',',});

							bool inFound = false ;
							for ( int k = 0 ; k < allowed.Length ; k++)
							{
								if ( ip0.IndexOf(allowed[k]) > -1 ) {inFound = true ;}
							}
							if ( inFound == false ) {passed = false ;}
							break ;


						default :
							break ;
					}
				}

				// Returns at the first failing variant without checking the remaining rules.
				if (passed == false ) {return false;}
				
			}
			return passed;

		}

		/// <summary>
		/// Filtered variant of ExportNode. The record's own header and fields appear only when its
		/// node has checkedStr set and the fetch rules pass, or while
		/// ServerError.Instance.IsRecording is set, and only fields whose variant has checkedVar
		/// are written. Relations are always followed, and there is no master or duplicate
		/// handling. An element with nothing after its header is dropped.
		/// </summary>
		public static string ExportNodeFiltered(int Neurohdl, int format, string indent)
		{
			string result = "";
			int i;
			string step  = "   "; 
			bool checkVarStru = true;
			int arrLength  ;
			string header = ""  ; 
			Neuronen.EinMerkmal merkmal ;
			StructNodes node ;
			Neuronen neuron = GetNeuron(Neurohdl);

            if(neuron.Deleted) { return ""; }


			node = (StructNodes)StructNodes.arrStruc[neuron.mainstruct] ;


			// CheckFetchRules can shorten field values through "=:" rules on this loaded record
			// before they are written below.
			if (node.HasFetchRule )
			{
				checkVarStru = CheckFetchRules(neuron) ;
			}

			// Reads as (checkedStr && rules passed) || IsRecording, so recording mode writes the
			// header even for a record that failed its rules.
			if ( node.checkedStr == true &&  checkVarStru != false || ServerError.Instance.IsRecording )
			{
			
				if (format == 0)
				{
					result =   "\n" + indent  +">"+ node.NodeAllias+"  (Father="+neuron.father.ToString() + ") (Type="+
						neuron.DocType+") (hdl="+Neurohdl.ToString()+")" ;

					if ( Settings.IsPdfMode ) { result += Properties.BuildPropertiesText(neuron, format, indent + step);}
				}

				if (format == 1)
				{
					header = "<" + node.NodeAllias+ " Hdl=\"" +Neurohdl+"\" Fhdl=\"" + neuron.father.ToString() + "\" Type=\"" + neuron.DocType.ToString() + "\">";
					if ( Settings.IsPdfMode ) { header += Properties.BuildPropertiesText(neuron, format, "");}
					result =  header;
				}
				if (format == 2)
				{
					header =  "<N" + neuron.mainstruct + " Hdl=\"" +Neurohdl+"\" Fhdl=\"" + neuron.father.ToString() + "\" Type=\"" + neuron.DocType.ToString() + "\">";
					if ( Settings.IsPdfMode ) { header += Properties.BuildPropertiesText(neuron, format, "");}
					result =  header;
				}

			}

			// The loop runs even when no header was written, so linked records still appear while
			// this record's own fields are left out.
			for ( arrLength = neuron.merkmale.Count , i = 0 ; i < arrLength ; i++ )
				
			{	
				merkmal = (Neuronen.EinMerkmal)neuron.merkmale[i] ;

				StructVarianten variant = null;
				
				if (merkmal.IsRelation == false)
				{
					variant = (StructVarianten)node.StructVariantD[merkmal.StrNummer];
					if (variant.checkedVar)
					{
						if ( checkVarStru )
						{
							if (format == 0)
							{
								result = result +"\n"+ indent + step + variant.VariantenAlias  +"="+ merkmal.Inhalt.ToString();
							}
							if (format == 1)
							{
								result = result + "<" + variant.VariantenAlias+ ">"+ 
									XmlEscaper.Escape(merkmal.Inhalt.ToString()) + "</" + variant.VariantenAlias+ ">";
							}
							if (format == 2)
							{
								result = result + "<N" + neuron.mainstruct+ "_"+ i.ToString() + ">"+ 
									XmlEscaper.Escape(merkmal.Inhalt.ToString()) + "</N" + neuron.mainstruct+ "_"+ i.ToString() +">";
							}
							if (format == 99)
							{
								result = result + merkmal.Inhalt.ToString() + " "   ;
							}

						}
					}

					
					// Unlike ExportNode, relation specs here are followed without any flag,
					// through the forward spec outside debug mode and the reverse spec in debug
					// mode.
					if (Settings.IsDebugMode==false)
					{
						if (variant.VariantRelation.Length > 0) 
						{
							string[] relations = variant.VariantRelation.Split(new char[] {';',' ',});
							for ( int i1 = 0 ; i1 < relations.Length -1 ; i1++ )
							{
								string[] relationParts = relations[i1].Split(new char[]{'.'});
							
								for ( int j = 0 ; j < (relationParts.Length - 1) ; j++ )
								{
									ArrayList hits = SearchIndexer.LookupRecordIds(int.Parse(relationParts[0]),int.Parse(relationParts[1]),"=", merkmal.Inhalt.ToString());
							
									for (int k = 0 ; k < hits.Count ; k++)
									{
										int hitHdl = (int)hits[k];
										if (format == 0)
										{
											result = result + ExportNodeFiltered(hitHdl, 0, indent+step);
										}
										if (format == 1)
										{
											result += ExportNodeFiltered(hitHdl, 1, "");
										}
										if (format == 2)
										{
											result += ExportNodeFiltered(hitHdl, 2, "");
										}
										if (format == 99)
										{
											result += ExportNodeFiltered(hitHdl, 99, indent+step);
										}
									}
								}
							}
						}
					}
					else
					{
						if (variant.VariantRelationReverse.Length > 0) 
						{
							string[] relations = variant.VariantRelationReverse.Split(new char[] {';',' ',});
							for ( int i1 = 0 ; i1 < relations.Length -1 ; i1++ )
							{
								string[] relationParts = relations[i1].Split(new char[]{'.'});
							
								for ( int j = 0 ; j < (relationParts.Length - 1) ; j++ )
								{
									ArrayList hits = SearchIndexer.LookupRecordIds(int.Parse(relationParts[0]),int.Parse(relationParts[1]),"=", merkmal.Inhalt.ToString());
							
									for (int k = 0 ; k < hits.Count ; k++)
									{
										int hitHdl = (int)hits[k];
										if (format == 0)
										{
											result = result + ExportNodeFiltered(hitHdl, 0, indent+step);
										}
										if (format == 1)
										{
											result += ExportNodeFiltered(hitHdl, 1, "");
										}
										if (format == 2)
										{
											result += ExportNodeFiltered(hitHdl, 2, "");
										}
										if (format == 99)
										{
											result += ExportNodeFiltered(hitHdl, 99, indent+step);
										}
									}
								}
							}
						}
					}
					
				
					// This check sits inside the plain-field branch, so in debug mode the parent
					// is exported once for each plain field of the record.
					if (neuron.father > -1 && Settings.IsDebugMode==true)
					{
						if (format == 0)
						{
							result = result +"\n"+ ExportNodeFiltered(neuron.father, 0, indent+step);
						}
						if (format == 1)
						{
							result +=  ExportNodeFiltered(neuron.father, 1, "");
						}
						if (format == 2)
						{
							result +=  ExportNodeFiltered(neuron.father, 2, "");
						}
						if (format == 99)
						{
							result +=  ExportNodeFiltered(neuron.father, 99, indent+step);
						}
					}
				}
				else
				{
					// A relation field's value is a record handle. In format 0 an empty result,
					// such as from a deleted record, adds nothing.
					int relatedHdl = int.Parse(merkmal.Inhalt.ToString());

					if (format == 0)
					{
						string relatedText = ExportNodeFiltered(relatedHdl, 0, indent + step);
						if ( relatedText.Length > 0)
						{
							result = result +"\n" + relatedText;
						}
					}
					if (format == 1)
					{
						result += ExportNodeFiltered(relatedHdl, 1, "");
					}
					if (format == 2)
					{
						result += ExportNodeFiltered(relatedHdl, 2, "");
					}
					if (format == 99)
					{
						result += ExportNodeFiltered(relatedHdl, 99, indent + step);
					}
				}

			} // for MerkmalsLOOP


			// If nothing was appended after the header, the header is cut off and the record
			// contributes "". Otherwise the element is closed. The header is the start of result
			// whenever this block ran above, so the Substring length is never negative.
			if ( node.checkedStr == true &&  checkVarStru != false || ServerError.Instance.IsRecording )
			{
				if (format == 1)
				{
					if (result.Substring(result.Length - header.Length) == header)
					{
						result = result.Substring(0, result.Length - header.Length);
					}
					else
					{
						result = result + "</" + node.NodeAllias + ">";
					}
				}
				if (format == 2)
				{
					if (result.Substring(result.Length - header.Length) == header)
					{
						result = result.Substring(0, result.Length - header.Length);
					}
					else
					{
						result = result + "</N" + neuron.mainstruct+ ">";
					}
				}
			}

			return result;
		}


		
		/// <summary>
		/// Maps a record to the target-structure records tied to it and returns their handles, each
		/// followed by ';'. It first climbs parent entries until an ancestor has the target
		/// structure, or until it reaches a root ancestor when the target is -2. If nothing is
		/// found that way, it follows the reverse relation specs of the record's structure through
		/// the search index, recursing on hits with another structure.
		/// </summary>
		public static string CollectReverseRelations(int targetStruct, int Neurohdl, out bool rootReached, out bool found)
		{
			string result = "";
			StructNodes node;
			Neuronen aNeuro = null;
			found = false;
			rootReached = false;
			Neuronen.EinMerkmal merkmal;

			// FatherEntry(0) starts at -1, so if ReadFatherEntry catches an exception before
			// filling the entry, the record counts as having no parent.
			FatherEntry entry = new FatherEntry(0);
			entry = ReadFatherEntry(Neurohdl, entry);
			
			int fatherHdl = entry.father;
			int masterStruct = entry.Masterstrukt;

			if (fatherHdl>-1)
			{
				FatherEntry fatherEntry = new FatherEntry(0);
				fatherEntry = ReadFatherEntry(fatherHdl, fatherEntry);
				int fatherStruct = fatherEntry.Masterstrukt;
				int grandFather = fatherEntry.father;
			
				// The record's parent has the target structure. For record 12 with parent 5 of
				// structure 3 and target 3, the result is "5;".
				if ( fatherStruct == targetStruct )
				{
					result  =  result + fatherHdl.ToString() + ";";
					found = true;
				}
				else
				{
					// Target -2 means a root. A parent that has no parent itself is returned as
					// the root.
					if (targetStruct == -2 && grandFather == -1)
					{
						result  =  result + fatherHdl.ToString() + ";";
						found = true;
					}
					else
					{
						// The recursive call also sets found and rootReached for this level, which
						// decides the early return below.
						result += CollectReverseRelations(targetStruct, fatherHdl, out rootReached, out found);
					}
				}
			}

			if (found){ return result; }

			// The record itself has no parent and the target is root, so it is its own root.
			if (fatherHdl == -1 && targetStruct==-2 && rootReached ==false && found==false  ) // Direct Search from Root
			{
				result = result + Neurohdl.ToString() + ";";
				rootReached = true;
			}

			// masterStruct is the record's structure as stored in its parent entry. It picks the
			// node whose reverse relation specs are walked.
			node = (StructNodes)StructNodes.arrStruc[masterStruct] ;
			bool loaded = false;

			for ( int j = 0 ; j < node.StructVariantD.Count ; j++ )
			{
				DalbeLia.SearchServer.StructVarianten variant = (DalbeLia.SearchServer.StructVarianten)node.StructVariantD[j];

				if (variant.VariantRelationReverse.Length > 0) 
				{
					string[] relations = variant.VariantRelationReverse.Split(new char[] {';',' ',});
					for ( int i3 = 0 ; i3 < relations.Length -1 ; i3++ )
					{
						// The record is loaded only once, and only if some variant has a reverse
						// relation.
						if (loaded == false)
						{
							aNeuro = GetNeuron(Neurohdl);
							loaded = true;
						}
						string[] relationParts = relations[i3].Split(new char[]{'.'});
					
						for ( int j1 = 0 ; j1 < (relationParts.Length - 1) ; j1++ )
						{
							// Uses the field at the variant's index j as the lookup value.
							merkmal = (Neuronen.EinMerkmal)aNeuro.merkmale[j];
							ArrayList hits = SearchIndexer.LookupRecordIds(int.Parse(relationParts[0]),int.Parse(relationParts[1]),"=", merkmal.Inhalt.ToString());

							for (int k = 0 ; k < hits.Count ; k++)
							{
								int hitHdl = (int)hits[k];

								FatherEntry hitEntry = new FatherEntry(0);
								hitEntry = ReadFatherEntry(hitHdl, hitEntry);
								// fatherHdl and masterStruct are overwritten by each hit's entry,
								// so the root check after the loop sees the last hit's parent.
								fatherHdl = hitEntry.father;
								masterStruct = hitEntry.Masterstrukt;

								if (masterStruct == targetStruct)
								{
									rootReached = true;
									result = result + hits[k].ToString() + ";";
								}
								else
								{
									rootReached = false;
									result += CollectReverseRelations(targetStruct, hitHdl, out rootReached, out found);
								}
							}
						}
					}
				}
			}
			
			// Repeats the root check with the values left after the relation walk.
			if (fatherHdl == -1 && targetStruct==-2 && rootReached ==false && found==false  ) // Direct Search from Root
			{
				result = result + Neurohdl.ToString() + ";";
				rootReached = true;
			}
			return result;
			
		}

		/// <summary>
		/// Resolves a query of the form "fields operator value" into a SortedList that maps each
		/// hit handle to its "struct.variant" text. The value is looked up as words in
		/// Settings.WordlistStore, and each word's content lists entries of the form
		/// "handle.struct.variant". Entries are kept when their struct and variant appear in the
		/// field list, or always when there is none. A targetSpec moves hits onto records of the
		/// target structure through CollectReverseRelations, and listSearch reports a "=!" or
		/// "=out[" query.
		/// </summary>
		public static SortedList ParseSearchExpression(string targetSpec, string reserved, string expression, out bool listSearch)
		{
			if (CommandRegistry.Operators == null)
			{
				// The operator table is built once and kept in CommandRegistry.Operators. Each
				// text maps to its case number in the switch below.
				Hashtable operators = new Hashtable(22, 0.5F); 
				operators.Add("=", 0);
				operators.Add("=~", 1);
				operators.Add("=%", 2);
				operators.Add("=!", 3);
				operators.Add(">=", 4);
				operators.Add("<=", 5);
				operators.Add(">", 6);
				operators.Add("<", 7);
				operators.Add("=from[", 8);
				operators.Add("=in[", 9);
				operators.Add("=out[", 10);
				CommandRegistry.Operators = operators;
			}


			SortedList result = new SortedList();

			string fieldList = "";
			string searchValue = "";
			string op = "";
			int targetStruct = 0;
			bool hasTarget = false;
			listSearch = false;
			bool exactPhrase = false;
			string phrase = "";
			ArrayList words = new ArrayList();
			ArrayList partWords = new ArrayList();

			// Check the SOLL Structure, ob Start possible ist
			if (targetSpec.Length > 0 && targetSpec.Trim() != "-1.-1")
			{
				// An empty spec or "-1.-1" means no target. Otherwise the part before the first
				// '.' is the target structure.
				hasTarget = true;
				string[] targetParts = targetSpec.Split('.');
				if (targetParts[0] == "root")
				{
					// "root" maps to -2, which CollectReverseRelations treats as a top-level
					// ancestor.
					targetStruct = -2;
				}
				else
				{
					targetStruct = int.Parse(targetParts[0]);
				}
			}

			// erstes Zeichen finden, ob > < = ~ %

			char[] operatorChars  = new char[] {'=', '>', '<','!', '~', '%'};
			// With no operator character, the whole expression is a value searched with "=" in
			// every field.
			int opPos = expression.IndexOfAny(operatorChars);

			bool hasFields = true ; 

			if (opPos < 0)
			{
				hasFields = false ;
				searchValue = expression;
				op = "=";
				words = Settings.WordlistStore.Lookup(searchValue, op);

				// A value wrapped in single quotes becomes an exact phrase, with each pair of
				// spaces collapsed. "'rot  wein'" gives the phrase "rot wein".
				if (searchValue.Substring(0,1) == "'" && searchValue.Substring(searchValue.Length-1,1) == "'")
				{
					exactPhrase = true ;
					phrase = searchValue.Substring(1, searchValue.Length-2).Replace("  "," ");
				}

			}
			else
			{
				// A query starting with '~', '%' or '!' has no field list. Prefixing "=" turns it
				// into "=~", "=%" or "=!" at position 0.
				string firstChar = expression.Substring(0,1);
				if (firstChar == "~")
				{
					expression = "="+expression;
					hasFields = false ;
					opPos = 0;
				}
                else
                    if (firstChar == "%")
				{
					expression = "="+expression;
					hasFields = false ;
					opPos = 0;
				}
				else
					if (firstChar == "!")
				{
					expression = "="+expression;
					hasFields = false ;
					opPos = 0;
				}
				else
				{
					// The field list is the text before the operator, such as "3.2;4.-1".
					fieldList = expression.Substring(0,opPos); 
				}

				// The operator is chosen from the most specific pattern to the least, as in
				// CheckFetchRules, so "=in[" wins over "=" and ">=" wins over ">".
				string compare =expression.Substring(opPos);
				
				// auf vergleichsmusterprüfen
				
				if (compare.IndexOf("=in[")>-1 )
				{
					op = "=in[";
				}
				else
                if (compare.IndexOf("=out[")>-1 )
				{
					op = "=out[";
				}
				else
                if (compare.IndexOf("=from[")>-1 )
				{
					op = "=from[";
				}
				else
                if (compare.IndexOf(">=")>-1 )
				{
					op = ">=";
				}
				else
                if (compare.IndexOf("<=")>-1 )
				{
					op = "<=";
				}
				else
                if ( compare.IndexOf(">")>-1 )
				{
					op = ">";
				}
				else
                if (compare.IndexOf("<")>-1 )
				{
					op = "<";
				}
				else
                if (compare.IndexOf("=~")>-1 )
				{
					op = "=~";
				}
				else
                if ( compare.IndexOf("=%")>-1 )
				{
					op = "=%";
				}
				else
                if ( compare.IndexOf("=!")>-1 )
				{
					op = "=!";
				}
				else
				{
					op = "=";
				}

				// Turns the operator text into its case number. An operator missing from the table
				// leaves words empty, so the search finds nothing.
				object opIndex = CommandRegistry.Operators[op];
				if (opIndex != null)
				{
					switch ( (int)opIndex )
					{
						case 0 :
							// Plain "=": a quoted value also sets up the exact-phrase check that
							// MatchesWordSequence applies to each hit.
							searchValue = compare.Substring(1);
							words = Settings.WordlistStore.Lookup(searchValue, op);
							if (searchValue.Substring(0,1) == "'" && searchValue.Substring(searchValue.Length-1,1) == "'")
							{
								exactPhrase = true ;
								phrase = searchValue.Substring(1, searchValue.Length-2).Replace("  "," ");
							}

							break ;
						case 1 :
							searchValue = compare.Substring(2);
							// "=~" searches every ';'-separated sound word of the value.
							string[] soundWords = Settings.WordlistStore.Sound.GetSoundForWord(searchValue).Split(';');
							for (int i = 0 ; i < soundWords.Length ; i++)
							{
								words.Add(soundWords[i]);
							}
							break;
						case 2 :
							searchValue = compare.Substring(2);
							// "=%" adds the words the word list returns for this value and
							// operator.
							partWords	= Settings.WordlistStore.Lookup(searchValue, op);
							for (int i = 0 ; i < partWords.Count ; i++)
							{
								words.Add(partWords[i]);
							}
							break;
						case 3 :
							searchValue = compare.Substring(2);
							partWords	= Settings.WordlistStore.Lookup(searchValue, op);
							for (int i = 0 ; i < partWords.Count ; i++)
							{
								words.Add(partWords[i]);
							}
							// "=!" gathers words like "=%" and also reports a list search through
							// the out parameter.
							listSearch = true;
							break;

						case 4 :
							// The four numeric operators only set searchValue. words stays empty,
							// so they produce no hits in this method.
							searchValue = compare.Substring(2);
							break;
						case 5 :
							searchValue = compare.Substring(2);
							break ;
						case 6 :
							searchValue = compare.Substring(1);
							break ;
						case 7 :
							searchValue = compare.Substring(1);
							break ;
						case 8 :
							// "=from[3 to 5]" looks up "3", "4" and "5" one by one and gathers all
							// the words returned.
							searchValue = compare.Substring(6, compare.Length - 1 - 6);
							int toPos = searchValue.IndexOf("to");
							int start = int.Parse(searchValue.Substring(0, toPos));
							int end = int.Parse(searchValue.Substring(toPos + 2));

							for (int i = start; i <= end; i++)
							{
								partWords = Settings.WordlistStore.Lookup(i.ToString(), op);
								for (int i2 = 0; i2 < partWords.Count; i2++)
								{
									words.Add(partWords[i2].ToString());
								}
							}
							break;
						case 9:
							// "=in[a,b]" looks up each listed value and gathers the words.
							searchValue = compare.Substring(4, compare.Length - 1 - 4);

							string[] inValues = searchValue.Split(new char[] {',' });
							for (int i = 0; i < inValues.Length; i++)
							{
								partWords = Settings.WordlistStore.Lookup(inValues[i], op);
								for (int i2 = 0; i2 < partWords.Count; i2++)
								{
									words.Add(partWords[i2].ToString());
								}
							}
							break;
						case 10:
							// "=out[a,b]" gathers words like "=in[" and also sets listSearch.
							searchValue = compare.Substring(5, compare.Length - 1 - 5);
							string[] outValues = searchValue.Split(new char[] {',' });
							for (int i = 0; i < outValues.Length; i++)
							{
								partWords = Settings.WordlistStore.Lookup(outValues[i], op);
								for (int i2 = 0; i2 < partWords.Count; i2++)
								{
									words.Add(partWords[i2].ToString());
								}
							}
							listSearch = true;
							break;
							
						default :
							break ;
					}
				}
			}

			//----------------------------------------------
			// Versteckte Highlights:
			//----------------------------------------------

			if ( Settings.IsHighlightDirty )
			{
				for ( int ix = 0 ; ix < words.Count ; ix ++)
				{
					// While IsHighlightDirty is set, every search word is added to the shared
					// highlight list, each followed by ';'.
					Settings.para_HighlightList.Append(words[ix].ToString() + ";");
				}
			}


			for ( int h1 = 0 ; h1 < words.Count ; h1 ++ )
			{
				// Each word's content is a ';'-separated list of "handle.struct.variant" entries
				// with a trailing ';', which the Length-1 loop below skips.
				string wordLinks = Settings.WordlistStore.GetContent(words[h1].ToString());
				
				string[] arrNe = wordLinks.Split(';');

				// Field entries are "struct.variant", and a variant of "-1" accepts every variant
				// of that structure.
				string[] fields = fieldList.Split(';');
				
				for ( int j = 0 ; j < arrNe.Length-1 ; j++ ) // alle gefundenen parents
				{
					bool reached;
					bool found;
					if (hasFields)
					{
						for ( int i = 0 ; i < fields.Length ; i++) // die anzusteuernden struc
						{
							// Splits a hit such as "42.3.2" into structure "3" and variant "2" to
							// compare with the field entry.
							int h2 = arrNe[j].IndexOf(".");
							string arrSou = arrNe[j].Substring(h2+1);
							int h3 = arrSou.IndexOf(".");
							string srSou = arrSou.Substring(0,h3);
							string arrcSou = arrSou.Substring(h3+1);
							h3 = fields[i].IndexOf(".");
							string srTar = fields[i].Substring(0,h3);
							string arrcTar = fields[i].Substring(h3+1);
							// For the field "3.-1", the hit "42.3.7" matches on structure and
							// passes the variant wildcard.
							if ( srSou == srTar)
							{
								if ( arrcSou == arrcTar || arrcTar == "-1")
								{
									h2 = arrNe[j].IndexOf(".");
									string handleText = arrNe[j].Substring(0,h2);
									int rootnew = int.Parse(handleText);
									string structVariant = arrNe[j].Substring(h2+1);
									h2 = structVariant.IndexOf(".");
									int hitStruct = int.Parse(structVariant.Substring(0,h2));
									int hitVariant = int.Parse(structVariant.Substring(h2+1));
									bool matches = true;
									if (exactPhrase)
									{
										matches = MatchesWordSequence(phrase, rootnew, hitStruct, hitVariant);
									}
									if (matches)
									{
										// A hit from another structure is mapped onto target
										// records; a hit from the target structure keeps its own
										// handle.
										if (hasTarget && hitStruct != targetStruct) // nach unten SOLL>>>
										{
											handleText = CollectReverseRelations(targetStruct, rootnew, out reached, out found);
										}
										else
										{
											handleText += ";";
										}
	
										string[] handles = handleText.Split(new char[] {';',});
										for (int i7 = 0 ; i7 < handles.Length -1 ; i7++ )
										{
											rootnew = int.Parse(handles[i7]);
											// The first hit for a handle keeps its
											// "struct.variant" value, and later hits for the same
											// handle are ignored.
											if (result.IndexOfKey(rootnew)<0 ) 
											{result.Add(rootnew, structVariant);}
										}
									}
								}
							}
						}
					}
					else
					{
						// With no field list, every hit is used, and the phrase check reads all
						// fields of the record (variant -1).
						int h2 = arrNe[j].IndexOf(".");
						string handleText = arrNe[j].Substring(0,h2);
						int hitHdl = int.Parse(handleText);
						string structVariant = arrNe[j].Substring(h2+1);
						h2 = structVariant.IndexOf(".");
						int hitStruct = int.Parse(structVariant.Substring(0,h2));
						bool matches = true;
						if (exactPhrase)
						{
							matches = MatchesWordSequence(phrase, hitHdl, hitStruct, -1);
						}
						if (matches)
						{
							if (hasTarget && hitStruct != targetStruct) // nach unten SOLL>>>
							{
								handleText = CollectReverseRelations(targetStruct, hitHdl, out reached, out found);
							}
							else
							{
								handleText += ";";
							}
							string[] handles = handleText.Split(new char[] {';',});
							for (int i7 = 0 ; i7 < handles.Length -1 ; i7++ )
							{
								hitHdl = int.Parse(handles[i7]);
								if (result.IndexOfKey(hitHdl)<0 ) 
								{result.Add(hitHdl, structVariant);}
							}
						}
					}
				} // for
		
			} // for 

			return result;
		
			
		}

		/// <summary>
		/// Splits the text on Settings.HyphenSeparators and builds one link per piece, each
		/// measured against the whole text. Adjacent separators yield empty pieces, which still
		/// become links.
		/// </summary>
		public static ArrayList SplitWordLinks(string searchText)
		{
		
			ArrayList links = new ArrayList();

			char[] separators = Settings.HyphenSeparators ;
			foreach (string part in searchText.Split(separators))
			{
				
				EineVerknuepfung link = new EineVerknuepfung(part, searchText);
				links.Add(link);
			}
			return links;
		}

		/// <summary>
		/// Returns true when the phrase words occur in the record's lowercased text in order,
		/// joined as each word's Kind demands. Variant -1 concatenates all fields, each followed by
		/// a space, and any other variant uses only the fields whose StrNummer equals it. A phrase
		/// wrapped in '$' must match within one sentence.
		/// </summary>
		public static bool MatchesWordSequence(string phrase, int Neurohdl, int mainStruct, int variant)
		{
			Neuronen aNeuro ;

			EineVerknuepfung link ;
			EineVerknuepfung firstLink ;
			EineVerknuepfung previous;

			bool inSentence = false ;

			char[] sentenceEnders = Settings.SentenceEnders;

			System.Console.WriteLine("Neuro: " + Neurohdl.ToString() + " "+ phrase);
			if (phrase.Substring(0,1) == "$" && phrase.Substring(phrase.Length-1,1) == "$")
			{
				// The '$' markers are removed and later matches are limited to the text up to the
				// next sentence-ending character.
				inSentence = true ;
				phrase = phrase.Substring(1, phrase.Length-2); 
			}

			ArrayList links = SplitWordLinks(phrase);

			// A single word has already matched through the word index, so the record is not
			// loaded.
			if ( links.Count == 1)
			{
				return true;
			}



			aNeuro = GetNeuron(Neurohdl);

			if ( variant == -1)
			{


				string hcontent = "";
				string alcontent = "";

				int i ;
				Neuronen.EinMerkmal merkmal ;

				for(i = 0 ; i < aNeuro.merkmale.Count; i++)
				{
					merkmal = (Neuronen.EinMerkmal)aNeuro.merkmale[i];

					hcontent = hcontent + merkmal.Inhalt.ToString().ToLower() + " ";
					
				}

				alcontent = hcontent;
				firstLink = (EineVerknuepfung)links[0];

				string all = firstLink.Wort;
				// Each occurrence of the first word is a candidate start, tried in turn until one
				// fits.
				int pos = hcontent.IndexOf(all , 0);

				while ( pos > -1)
				{
					int teil1 = pos ;

					if (inSentence )
					{
						// The text is narrowed to run from the candidate through the next sentence
						// ender, or to the end. pos then becomes 0 in the narrowed text.
						int sentenceEnd = alcontent.IndexOfAny(sentenceEnders , pos);
						if (sentenceEnd < 0) { sentenceEnd = alcontent.Length - 1; }
						hcontent = alcontent.Substring(pos, sentenceEnd - pos + 1);
						pos = hcontent.IndexOf(all , 0);
					}
					
					firstLink.PosInContent = pos ;
					links[0] = firstLink ;
					bool allFound = true ;
					// Each later word is located at its first occurrence at or after the start. If
					// one is missing, the next candidate is tried.
					for ( int j = 1 ; j < links.Count; j++)
					{
						link = (EineVerknuepfung)links[j];
						link.PosInContent = hcontent.IndexOf(link.Wort , pos );
						if ( link.PosInContent < 0 ) { allFound = false ; break ;}
						links[j] = link ;
					}
			
					if ( allFound )
					{
						// Wir haben die Wörter < Richtige Reihenfolge ?
			
						bool inOrder = true ;

						for ( int k = 1 ; k < links.Count ; k++ )
						{

							link = (EineVerknuepfung)links[k];
							previous = (EineVerknuepfung)links[k-1];

							// Kind 1 needs exactly one space between the previous word's end and
							// this word, Kind 2 needs exactly one character of any kind, and Kind
							// 3 only needs the word to start after the previous one ends. Other
							// Kinds keep the previous verdict. For "rot wein" in "rot wein ",
							// "wein" is at 4 = 0 + 3 + 1 with a space at 3, so it is in order.
							switch ( link.Kind )
							{
								case 1 :
									if ( (previous.PosInContent + previous.Wort.Length) +1 == link.PosInContent && hcontent.Substring((previous.PosInContent + previous.Wort.Length), 1) == " " )
									{
										inOrder = true ;
									}
									else
									{
										inOrder = false ;
									}
									
									break ;
								case 2 :
									if ( (previous.PosInContent + previous.Wort.Length) +1 == link.PosInContent )
									{
										inOrder = true ;
									}
									else
									{
										inOrder = false ;
									}
									
									break ;
								case 3 :
									if ( (previous.PosInContent + previous.Wort.Length) < link.PosInContent )
									{
										inOrder = true ;
									}
									else
									{
										inOrder = false ;
									}
									break ;

							}
							if ( inOrder == false ) { break ;}
						}
						if ( inOrder ) { return true ; }
					}
					// The next candidate is searched in the full text after the previous start,
					// even when hcontent was narrowed to a sentence.
					pos = alcontent.IndexOf(all, teil1 + 1);
				} // end Hauptverzweigung

			} // end WildSUCHE  
			else
			{
				string content = "";
				
				Neuronen.EinMerkmal merkmal ;

				for(int i = 0 ; i < aNeuro.merkmale.Count; i++)
				{
					merkmal = (Neuronen.EinMerkmal)aNeuro.merkmale[i];
					int strNummer = merkmal.StrNummer;

					if (strNummer == variant)
					{
						content = content + merkmal.Inhalt.ToString().ToLower() + " ";
					}
				}
				firstLink = (EineVerknuepfung)links[0];

				string all = firstLink.Wort;
				int pos = content.IndexOf(all , 0);

				// Here the sentence is cut once, around the first occurrence, so all later
				// candidates stay inside that sentence.
				if (inSentence && pos > -1)
				{
					int sentenceEnd = content.IndexOfAny(sentenceEnders , pos);
					if (sentenceEnd < 0) { sentenceEnd = content.Length - 1; }
					content = content.Substring(pos, sentenceEnd - pos + 1);
					pos = content.IndexOf(all , 0);
				}

				while ( pos > -1)
				{
					
					firstLink.PosInContent = pos ;
					links[0] = firstLink ;
					for ( int i = 1 ; i < links.Count; i++)
					{
						link = (EineVerknuepfung)links[i];
						link.PosInContent = content.IndexOf(link.Wort , pos );
						// Later candidates start further right and cannot find a word that is
						// already missing from here, so the check ends with false.
						if ( link.PosInContent < 0 ) { return false;}
						links[i] = link ;
					}
			
					// Wir haben die Wörter < Richtige Reihenfolge ?
			
					bool inOrder = true ;

					for ( int j = 1 ; j < links.Count ; j++ )
					{
						link = (EineVerknuepfung)links[j];
						previous = (EineVerknuepfung)links[j-1];
						switch ( link.Kind )
						{
							case 1 :
								if ( previous.PosInContent + previous.Wort.Length +1 == link.PosInContent && content.Substring(previous.PosInContent + previous.Wort.Length, 1) == " " )
								{
									inOrder = true ;
								}
								else
								{
									inOrder = false ;
								}
							
								break ;
							case 2 :
								if ( previous.PosInContent + previous.Wort.Length +1 == link.PosInContent )
								{
									inOrder = true ;
								}
								else
								{
									inOrder = false ;
								}
							
								break ;
							case 3 :
								if ( previous.PosInContent + previous.Wort.Length < link.PosInContent )
								{
									inOrder = true ;
								}
								else
								{
									inOrder = false ;
								}
								break ;
							
						}
						if ( inOrder == false ) { break ;}
					}

					if ( inOrder ) { return true ;}; 

					// Moves on to the next occurrence of the first word in the same text.
					pos = content.IndexOf(all, pos + 1 );
				}
			} // end elses ; castrat mit struc
			
			return false;
			
			

		}

		/// <summary>
		/// Takes "master=d1;d2", for example "5=8;9". Record 5 gets Doubles[0]=8 and Doubles[1]=9,
		/// and records 8 and 9 get Masterdouble 5. Each change is written with SaveNeuronToSwap, so
		/// this relies on the persisted streams. Doubles has ten slots, so the list holds at most
		/// ten handles.
		/// </summary>
		public static string SetDuplicatesFromString(string doublesSpec)
		{
			string spec = doublesSpec;
			string[] arrint = spec.Split(new char[] {'=',});

			int Neurohdl = System.Convert.ToInt32(arrint[0]);

			string doublesText = arrint[1];
			string[] doubleHandles = doublesText.Split(new char[] {';',});

			Neuronen oNeuro = GetNeuron(Neurohdl);

			for (int d = 0 ; d < doubleHandles.Length ; d++)
			{
				oNeuro.Doubles[d] = System.Convert.ToInt32(doubleHandles[d]);
			}

			SaveNeuronToSwap(Neurohdl, oNeuro);

			for (int d = 0 ; d < doubleHandles.Length ; d++)
			{
				int doubleHdl = System.Convert.ToInt32(doubleHandles[d]);
				oNeuro = GetNeuron(doubleHdl);
				oNeuro.Masterdouble = Neurohdl ;
				SaveNeuronToSwap(doubleHdl, oNeuro);
				
			}
			return "ok, doubles set";
		}

		/// <summary>
		/// Deletes the .ndd and .ndx files, resets the counter and appends every in-memory record
		/// through AppendNeuronToFile, which rebuilds both files with fresh offsets. The .nfa file
		/// is left as it is.
		/// </summary>
		public static void RewriteAllNeurons(string dirname, string Filename, bool doup)
		{
			string postfix_dat ;

			postfix_dat = ".ndd";

			if (System.IO.File.Exists(dirname + Filename + postfix_dat))
			{
				System.IO.File.Delete(dirname + Filename + postfix_dat);
			}


			postfix_dat = ".ndx";

			if (System.IO.File.Exists(dirname + Filename + postfix_dat))
			{
				System.IO.File.Delete(dirname + Filename + postfix_dat);
			}

			NeuroCounter = 0;
			for(int i = 0 ; i < arrNeuro.Count ; i++)
			{
				Neuronen neuron = (Neuronen)arrNeuro[i];
				AppendNeuronToFile(dirname, Filename, neuron);
			}
		}

		/// <summary>
		/// In memory mode, loads every record into arrNeuro and closes the file. In persisted mode,
		/// opens or creates the three files, keeps their streams, and reads or initialises the
		/// count. Split mode then starts an empty parent cache.
		/// </summary>
		public static void OpenStorage(string dirname, string Filename, bool doup)
		{
			string postfix_dat = ".ndd";

			if (!Settings.NeuronsPersisted)
			{
				Stream NeuroSwapFileStream1 = File.OpenRead(dirname + Filename + postfix_dat);
				BinaryFormatter t2 = new BinaryFormatter();
				// The first object in .ndd is the count, which gives the number of records that
				// follow it.
				NeuroCounter = (int)t2.Deserialize(NeuroSwapFileStream1);
				for (int i = 0 ; i < NeuroCounter ; i++)
				{
					arrNeuro.Add((Neuronen)t2.Deserialize(NeuroSwapFileStream1));
				}
				NeuroSwapFileStream1.Close();
				// Returns before the split-mode step, so in memory mode AllNFAs is not created
				// here.
				return;
			}
			else
			{
				postfix_dat = ".ndd";

				NeuroSwapFile= dirname + Filename + postfix_dat ;

				if (!System.IO.File.Exists(dirname + Filename + postfix_dat))
				{
					myNeuroSwapFileStream = System.IO.File.Open(NeuroSwapFile,
						FileMode.OpenOrCreate, FileAccess.ReadWrite);
					BinaryFormatter counterFormatter = new BinaryFormatter();
					NeuroCounter = 0 ;
					// A new .ndd file starts with the count 0, which AppendNeuron later rewrites
					// in place.
					counterFormatter.Serialize(myNeuroSwapFileStream, NeuroCounter );
				}
				else
				{
					myNeuroSwapFileStream = System.IO.File.Open(NeuroSwapFile,
						FileMode.OpenOrCreate, FileAccess.ReadWrite);
					BinaryFormatter t2 = new BinaryFormatter();
					NeuroCounter = (int)t2.Deserialize(myNeuroSwapFileStream);
				}


				// INDEX
				NeuroSwapFileIndex = dirname + Filename + ".ndx";
				// The index and parent files are opened with OpenOrCreate and kept open with a
				// reader and a writer each, for the random access in ReadIndexOffset and
				// ReadFatherEntry.
				myNeuroSwapFileIndexStream = System.IO.File.Open(NeuroSwapFileIndex,
					FileMode.OpenOrCreate, FileAccess.ReadWrite);
				indexReader = new BinaryReader(myNeuroSwapFileIndexStream);
				indexWriter = new BinaryWriter(myNeuroSwapFileIndexStream);

				// FATHER


				NeuroFatherFile = dirname + Filename + ".nfa";
				myNeuroFatherFileStream = System.IO.File.Open(NeuroFatherFile,
					FileMode.OpenOrCreate, FileAccess.ReadWrite);
				fatherReader = new BinaryReader(myNeuroFatherFileStream);
				fatherWriter = new BinaryWriter(myNeuroFatherFileStream);

				// EndFather

			}
			
			if ( Settings.IsSplitMode )
			{
				// Only an empty list is created here; LoadFatherEntries fills it from the parent
				// file.
				AllNFAs = new ArrayList();
			}
		}

		/// <summary>
		/// Appends one record by opening the file on each call, as RewriteAllNeurons needs. A new
		/// file first gets the count. The record is appended and its offset added to .ndx, then the
		/// incremented count is serialized again at offset 0.
		/// </summary>
		public static void AppendNeuronToFile(string dirname, string Filename, Neuronen aNeuro)
		{
			
			long offset = 0 ;
			
			string postfix_dat ;
			
			postfix_dat = ".ndd";
			NeuroSwapFile = dirname + Filename + postfix_dat ;

			if (! System.IO.File.Exists(dirname + Filename + postfix_dat ) )
			{
				Stream NeuroSwapFileStream1 = File.Open(dirname + Filename + postfix_dat,
					FileMode.Append, FileAccess.Write);
				BinaryFormatter bf2 = new BinaryFormatter();
				bf2.Serialize(NeuroSwapFileStream1, NeuroCounter );
				NeuroSwapFileStream1.Close();
				bf2 = null ;
			}

			Stream NeuroSwapFileStream = File.Open(dirname + Filename + postfix_dat,
				FileMode.Append, FileAccess.Write);
			// Append mode opens at the end of the file, so the position is where this record
			// starts.
			offset = NeuroSwapFileStream.Position ;

			BinaryFormatter bf = new BinaryFormatter();
			bf.Serialize(NeuroSwapFileStream, aNeuro);

			NeuroCounter++ ;

			// Index
			AppendIndexEntry(dirname , Filename , offset);


			// The offset is reused for the seek to the start of the file, where the count is
			// stored.
			offset = 0 ;
			NeuroSwapFileStream.Close();

			NeuroSwapFileStream = System.IO.File.Open(dirname + Filename + postfix_dat,
				FileMode.Open, FileAccess.Write);

			NeuroSwapFileStream.Seek(offset, SeekOrigin.Begin);
			bf.Serialize(NeuroSwapFileStream, NeuroCounter );
			NeuroSwapFileStream.Close();

			bf = null ;

			aNeuro = null ;
			NeuroSwapFileStream = null ;

		}

		/// <summary>
		/// Appends one 8-byte offset to .ndx, so handle n's offset lies at byte n*8, which is the
		/// position ReadIndexOffset reads.
		/// </summary>
		public static void AppendIndexEntry(string dirname, string Filename, long offset)
		{
			//create INDEX
			string postfix_dat ;
			postfix_dat = ".ndx";
			System.IO.Stream NeuroSwapFileIndexStream = System.IO.File.Open(dirname + Filename + postfix_dat,
				System.IO.FileMode.Append, System.IO.FileAccess.Write);

			System.IO.BinaryWriter bw3 = new System.IO.BinaryWriter(NeuroSwapFileIndexStream);

			bw3.Write(offset);

			bw3.Close();

			NeuroSwapFileIndexStream.Close();
		}

		/// <summary>
		/// Persisted-mode append through the open streams. The record is serialized at the end of
		/// .ndd, the incremented count is rewritten at offset 0, the record's offset is appended to
		/// .ndx, and its parent entry is appended to .nfa and to the cache if there is one.
		/// IndexBuilder then receives the incremented count.
		/// </summary>
		public static void AppendNeuron(Neuronen aNeuro)
		{
			

			long offset = 0 ;

			BinaryFormatter formatter = new BinaryFormatter();
			// Records always go to the end, and the count at the start is rewritten afterwards.
			myNeuroSwapFileStream.Seek(0, SeekOrigin.End);
			offset = myNeuroSwapFileStream.Position ;
			formatter.Serialize(myNeuroSwapFileStream, aNeuro);

			myNeuroSwapFileStream.Seek(0, SeekOrigin.Begin);

			NeuroCounter++ ;
			formatter.Serialize(myNeuroSwapFileStream, NeuroCounter );

		
			// Now the index

			myNeuroSwapFileIndexStream.Seek(0, System.IO.SeekOrigin.End);
			indexWriter.Write(offset);


			// FATHER:

			myNeuroFatherFileStream.Seek(0, SeekOrigin.End);
			fatherWriter.Write(aNeuro.father);
			fatherWriter.Write(aNeuro.mainstruct);
			fatherWriter.Write(aNeuro.Hide);
			fatherWriter.Write(aNeuro.Deleted);
			fatherWriter.Write(aNeuro.Rights);

			// The cache grows along with the file so that the handle stays a valid index into it.
			if (AllNFAs != null )
			{
				FatherEntry entry = new FatherEntry(0);
				entry.father = aNeuro.father;
				entry.Masterstrukt = aNeuro.mainstruct;
				entry.Hide = aNeuro.Hide;
				entry.Deleted = aNeuro.Deleted;
				entry.Rights = aNeuro.Rights;
				AllNFAs.Add(entry);
			}

			IndexBuilder.IndexNeuronProperties(aNeuro, NeuroCounter);


		}

		/// <summary>
		/// Reads the 8-byte offset of a handle; handle 3 is at byte 24 of .ndx.
		/// </summary>
		public static long ReadIndexOffset(int lhdl)
		{
			myNeuroSwapFileIndexStream.Seek(lhdl*(sizeof(long)), System.IO.SeekOrigin.Begin);
			long offset = indexReader.ReadInt64();
			return offset ;
		}

		/// <summary>
		/// Fills the given entry from the .nfa file, where handle n starts at n*12 bytes, or from
		/// the cache when there is one. Exceptions are printed and swallowed, so on failure the
		/// entry comes back with only the fields that were already set, which are -1 defaults when
		/// it was built with FatherEntry(0).
		/// </summary>
		public static FatherEntry ReadFatherEntry(int Neurohdl, FatherEntry entry)
		{

			try
			{
					if (AllNFAs == null)
					{
						myNeuroFatherFileStream.Seek((Neurohdl) * (2 * sizeof(Int32) + 2 * sizeof(bool) + sizeof(UInt16)), System.IO.SeekOrigin.Begin);
						entry.father = fatherReader.ReadInt32();
						entry.Masterstrukt = fatherReader.ReadInt32();
						entry.Hide = fatherReader.ReadBoolean();
						entry.Deleted = fatherReader.ReadBoolean();
						entry.Rights = fatherReader.ReadUInt16();
					}
					else
					{
						FatherEntry cached = (FatherEntry)AllNFAs[Neurohdl];
						entry.father = cached.father ;
						entry.Masterstrukt = cached.Masterstrukt;
						entry.Hide = cached.Hide ;
						entry.Deleted = cached.Deleted;
						entry.Rights = cached.Rights;
					}
			
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine("GetSingleFather for Handle:" + Neurohdl.ToString()+ " Exception: " + e.Message);
			}
			
			return entry;
		}

		/// <summary>
		/// Overwrites the 12-byte entry of a handle in the file, or updates the cache and sets
		/// Settings.IsNeuroNfaIndexDirty, leaving the file to SaveFatherEntries.
		/// </summary>
		public static FatherEntry WriteFatherEntry(int Neurohdl, FatherEntry entry)
		{
			if (AllNFAs == null)
			{
				myNeuroFatherFileStream.Seek((Neurohdl) * (2 * sizeof(Int32) + 2 * sizeof(bool) + sizeof(UInt16)), System.IO.SeekOrigin.Begin);

				fatherWriter.Write(entry.father);
				fatherWriter.Write(entry.Masterstrukt);
				fatherWriter.Write(entry.Hide);
				fatherWriter.Write(entry.Deleted);
				fatherWriter.Write(entry.Rights);
			}
			else
			{
				// The cached entry is a boxed copy, so the changed struct has to be stored back at
				// its index.
				FatherEntry cached = (FatherEntry)AllNFAs[Neurohdl];
				cached.father = entry.father ;
				cached.Masterstrukt = entry.Masterstrukt;
				cached.Hide = entry.Hide ;
				cached.Deleted = entry.Deleted; 
				cached.Rights = entry.Rights;
				AllNFAs[Neurohdl] = cached ;
				Settings.IsNeuroNfaIndexDirty = true ;
			}

			return entry;
		}

		/// <summary>
		/// In split mode, reads NeuroCounter entries from .nfa in handle order and appends them to
		/// AllNFAs, so it expects OpenStorage to have set the count and opened the file.
		/// </summary>
		public static void LoadFatherEntries()
		{
			if ( Settings.IsSplitMode)
			{
				if ( AllNFAs == null)
				{
					AllNFAs = new ArrayList();

				}
				for (int i = 0 ; i < NeuroCounter ; i++)
				{
					myNeuroFatherFileStream.Seek((i) * (2 * sizeof(Int32) + 2 * sizeof(bool) + sizeof(UInt16)), System.IO.SeekOrigin.Begin);
					FatherEntry entry = new FatherEntry(0);
					entry.father = fatherReader.ReadInt32();
					entry.Masterstrukt = fatherReader.ReadInt32();
					entry.Hide = fatherReader.ReadBoolean();
					entry.Deleted = fatherReader.ReadBoolean();
					entry.Rights = fatherReader.ReadUInt16();
					AllNFAs.Add(entry);
				}
			}
		}

		/// <summary>
		/// In split mode, writes every cached entry back to its n*12 position in .nfa, keeping the
		/// file in step with WriteFatherEntry changes made in the cache.
		/// </summary>
		public static void SaveFatherEntries()
		{
			if (Settings.IsSplitMode)
			{
				for (int i = 0 ; i < NeuroCounter ; i++)
				{
					
					FatherEntry entry = new FatherEntry(0);
					entry = (FatherEntry)AllNFAs[i];

					myNeuroFatherFileStream.Seek((i) * (2 * sizeof(Int32) + 2 * sizeof(bool) + sizeof(UInt16)), System.IO.SeekOrigin.Begin);
					fatherWriter.Write(entry.father);
					fatherWriter.Write(entry.Masterstrukt);
					fatherWriter.Write(entry.Hide);
					fatherWriter.Write(entry.Deleted);
					fatherWriter.Write(entry.Rights);
				}
			}
		}
		
		
		/// <summary>
		/// Clears the record list and the parent cache, resets the count, closes the open streams
		/// and replaces the shared formatter, so OpenStorage can start again.
		/// </summary>
		public static void CloseStorage()
		{
			arrNeuro.Clear();
			if (AllNFAs != null)
			{
				AllNFAs.Clear();
			}

			NeuroCounter = 0;
			if (myNeuroSwapFileStream != null ){myNeuroSwapFileStream.Close();}
			if (myNeuroSwapFileIndexStream != null) {myNeuroSwapFileIndexStream.Close();}    
			if (myNeuroFatherFileStream != null) { myNeuroFatherFileStream.Close(); }

			swapFormatter = null ;
			swapFormatter = new BinaryFormatter();

			if (indexReader != null ){indexReader.Close();}
			if (indexWriter != null) {indexWriter.Close();}    
			
		}
		
		/// <summary>
		/// Finds the record's offset in .ndx and deserializes the record from .ndd at that
		/// position.
		/// </summary>
		public static Neuronen LoadNeuronFromSwap(int Neurohdl)
		{
			long offset = 0 ;
			Neuronen oNeuro = null ;

			offset = ReadIndexOffset(Neurohdl);
			myNeuroSwapFileStream.Seek(offset, System.IO.SeekOrigin.Begin);
			
			oNeuro = (Neuronen)swapFormatter.Deserialize(myNeuroSwapFileStream);
			return oNeuro;
		
		}

		/// <summary>
		/// Serializes the record at the offset it was first written to. The index is unchanged, so
		/// later reads find the new content at the same place.
		/// </summary>
		public static bool SaveNeuronToSwap(int Neurohdl, Neuronen aNeuro)
		{
			long offset = 0 ;

			offset = ReadIndexOffset(Neurohdl);
			myNeuroSwapFileStream.Seek(offset, System.IO.SeekOrigin.Begin);

			BinaryFormatter bf = new BinaryFormatter();
			
			bf.Serialize(myNeuroSwapFileStream, aNeuro);
			

			return true ;
		}

		/// <summary>
		/// In persisted mode each call deserializes a new object, so changes to it reach the file
		/// only through SaveNeuronToSwap. In memory mode the shared list instance is returned.
		/// </summary>
		public static Neuronen GetNeuron(int Neurohdl)
		{

			Neuronen oNeuro ;

			if (Settings.NeuronsPersisted)
			{
				oNeuro = LoadNeuronFromSwap(Neurohdl);
			}
			else
			{
				oNeuro = (Neuronen)arrNeuro[Neurohdl];
			}

			
			return oNeuro;
		}

	}

}
