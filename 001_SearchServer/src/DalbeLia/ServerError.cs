/*
 * Holds one process-wide error state in a static singleton and renders it as XML. Callers record a
 * code and a private note with SetError, test for it with HasError and reset it with ClearError.
 * BuildErrorXml then maps the current code to a fixed description and suggested solution and
 * writes them, with the private note, into an _g10_error element. All state lives on the shared
 * Instance, so an error set by one caller stays visible to every later call until it is cleared.
 */
using System;
#pragma warning disable 0414

namespace DalbeLia.SearchServer
{
    public class ServerError
    {
        #region statics

        /// <summary>
        /// These public static settings can be changed by anyone, and nothing in this class reads
        /// them.
        /// </summary>
        public static int MinWordLength = 1;
        public static int MaxDepth = 1;
        public static int MaxWildcards = 3;

        public static int DefaultLimit = 1;
        public static int PageSize = 10;

        public static bool IsDebugMode = false;

        /// <summary>
        /// The single shared object that every static method reads and writes. It is built when the
        /// type is initialized, with code 0, so HasError starts out false.
        /// </summary>
        public static ServerError Instance = new ServerError();
        #endregion
        /// <summary>
        /// These flags are only stored here; no member of this class reads or sets them.
        /// </summary>
        public bool IsRecording = false;
        public bool IsDirty = false;
        public bool IsActive = true;
        public bool IsClosed = false;
        public bool AllowRetry = true;
        /// <summary>
        /// A code of 0 means no error, and only a positive code makes HasError true. SetError does
        /// not reject a negative code: HasError reports it as no error, while BuildErrorXml renders
        /// it through the default branch.
        /// </summary>
        private int errorCode;
        private string description;
        private string solution;
        /// <summary>
        /// Free text from SetError, inserted into the XML as it stands. The constructor leaves it
        /// null, and string concatenation renders null as empty.
        /// </summary>
        private string privateSolution;

        public ServerError()
        {
            errorCode = 0;
            description = "";
            solution = "";
        }


        /// <summary>
        /// Builds the response by string concatenation. For code 0 it returns at once. Otherwise it
        /// first overwrites description and solution on the shared Instance from the table below,
        /// then writes out the code, description, solution and private note. Example: after
        /// SetError(20, "x") the result holds code 20, description "Not a known Command!", an empty
        /// solution and private note x.
        /// </summary>
        public static string BuildErrorXml()
        {
            string erg = "";

            // The no-error result has only the zero code, with no description, solution or
            // private-note elements.
            if (Instance.errorCode == 0)
            {
                erg = "<_g10_error>";
                erg += "<_g10_ErrorCode>0</_g10_ErrorCode>";
                erg += "</_g10_error>";
                return erg;
            }

            // Every case sets both description and solution, so text from an earlier code is never
            // carried into the next response. Several codes share the same text, for example 802,
            // 812, 822 and 832.
            switch (Instance.errorCode)
            {
                case 10: //A broken http-package
                    Instance.description = "A broken http-package.";
                    Instance.solution = "Please try the Post-Protocol.";
                    break;
                case 14: //NO Database loaded
                    Instance.description = "No Database loaded.";
                    Instance.solution = "Start the Server with a Database.";
                    break;
                case 15: //Wrong Database loaded
                    Instance.description = "Not the right Database loaded.";
                    Instance.solution = "Start the Server with the Database you want to use, or use another Server.";
                    break;
                case 20: //Command not known
                    Instance.description = "Not a known Command!";
                    Instance.solution = "";
                    break;
                case 25: //Internal Server Error
                    Instance.description = "Internal Server Error.";
                    Instance.solution = "Please try it again.";
                    break;
                case 41: //Structure not known
                    Instance.description = "Not a known structure in the Database!";
                    Instance.solution = "Use a right Structure!";
                    break;
                case 42: //Variant not known
                    Instance.description = "Not a known Variant in the structure!";
                    Instance.solution = "Use a right Variant!";
                    break;
                case 43: //Variant doesn't fit in the structure
                    Instance.description = "The test for a variant in the structure failed.";
                    Instance.solution = "Use a right Variant!";
                    break;
                case 151: //Select wothout "where"
                    Instance.description = "select without \"where\"!";
                    Instance.solution = "Please use a correct select-statement like \"select * where paul\"";
                    break;
                case 152: //Select wothout "where"-parameter
                    Instance.description = "select without \"where\" Parameter!";
                    Instance.solution = "Nothing to search for?\nPlease use a correct select-statement like \"select * where paul\"";
                    break;
                case 153: //Select-Error the Node is not known
                    Instance.description = "select without possible node for the result-set.";
                    Instance.solution = "Use a node from the structure or a wildcard.";
                    break;
                case 201: //Fetch Error the Node is not known
                    Instance.description = "fetch without possible node for the result.";
                    Instance.solution = "Use a node from the structure.";
                    break;
                case 251: //readstruct without a possible nodename
                    Instance.description = "readstruct without a possible nodename.";
                    Instance.solution = "Please use a possible node or base for all.";
                    break;
                case 259: //readstructtemplate not found
                    Instance.description = "readstructtemplate not found.";
                    Instance.solution = "Please use a possible template.";
                    break;
                case 301:
                    Instance.description = "Asso with a Parameter that has to much assoziations!";
                    Instance.solution = "Select another word, or this word with one word more.";
                    break;
                case 501: //No Parameter in Wordlist
                    Instance.description = "Wordlist without Parameter!";
                    Instance.solution = "Please select a char or a char with wildcards like\nwordlist p*\nwordlist pau*";
                    break;
                case 601: //No Parameter in Define (wordsearch)
                    Instance.description = "Define without Parameter!";
                    Instance.solution = "Please select a word or a word with wildcards like\ndefine paul\ndefine paul*";
                    break;
                case 701: //No Parameter in Soundslike
                    Instance.description = "Soundslike without Parameter!";
                    Instance.solution = "Please select a word or a word with wildcards like\nsoundslike paul";
                    break;
                case 801: //No structure given to insert Data
                    Instance.description = "insert without Data!";
                    Instance.solution = "Please use the Parameter xml= to insert Data";
                    break;
                case 802: //invalid insert xml string
                    Instance.description = "Not a validated XML-File.";
                    Instance.solution = "Please correct the file.";
                    break;
                case 803: //invalid insert xml File
                    Instance.description = "Not a validated XML-String!";
                    Instance.solution = "Please correct the string";
                    break;

                case 811: //No structure given to insert StructRelation Data
                    Instance.description = "insertstructrelation without Data!";
                    Instance.solution = "Please use the Parameter xml= to insert Data";
                    break;
                case 812: //invalid insert xml string
                    Instance.description = "Not a validated XML-File.";
                    Instance.solution = "Please correct the file.";
                    break;
                case 813: //invalid insert xml File
                    Instance.description = "Not a validated XML-String!";
                    Instance.solution = "Please correct the string";
                    break;
                case 814: //invalid handlenumber or not a struct from the data
                    Instance.description = "InsertStructRelation wrong!";
                    Instance.solution = "Not a Struct from the Data selected.";
                    break;


                case 821: //No structure given to update  
                    Instance.description = "insertstruct without Data!";
                    Instance.solution = "Please use the Parameter xml= to insert Data";
                    break;
                case 822: //invalid update xml string
                    Instance.description = "Not a validated XML-File.";
                    Instance.solution = "Please correct the file.";
                    break;
                case 823: //invalid update xml File
                    Instance.description = "Not a validated XML-String!";
                    Instance.solution = "Please correct the string";
                    break;
                case 831: //No structure given (handlenumbe for insert subtree)
                    Instance.description = "insert without Data!";
                    Instance.solution = "Please use the Parameter xml= to insert Data";
                    break;
                case 832: //invalid insert xml string or filepath
                    Instance.description = "Not a validated XML-File.";
                    Instance.solution = "Please correct the file.";
                    break;
                case 833: //invalid insert xml string or filepath
                    Instance.description = "Not a validated XML-String!";
                    Instance.solution = "Please correct the string";
                    break;
                case 834: //ParentHandle does not match
                    Instance.description = "InsertData on Handle Error: HandlePointer to structur is another Struct the called in the command.";
                    Instance.solution = "Please check the handlenumber an the Structure.";
                    break;

                case 851: //No handlenumber given to delete Data
                    Instance.description = "DeleteData without Parameter!";
                    Instance.solution = "Please use a handle number or the Parameter xml= to Delete Data";
                    break;
                case 852: //invalid handlenumber
                    Instance.description = "DeleteData without possible Handlenumber!";
                    Instance.solution = "Please use a handle number that is present in the System.";
                    break;
                case 853: //invalid handlenumber or not a struct from the data
                    Instance.description = "DeleteData Error: HandlePointer to sdtructurte is another Struct the called in the command.";
                    Instance.solution = "Please check the handlenumber an rthe Structure.";
                    break;

                case 875: //update with no possible action root node
                    Instance.description = "Update with the action insert on the root node is not possible.";
                    Instance.solution = "Please check the action.";
                    break;

                case 9999: //Internal Server Errorwith Exception
                    Instance.description = "Internal Server Error with Exception";
                    Instance.solution = "Please check the last command.";
                    break;
                // Any code not listed, negative codes included, gets this generic text, while the
                // element still reports the code itself.
                default: //should not happen
                    Instance.description = "Unknown Error-Number!";
                    Instance.solution = "Please call the Support!";
                    break;
            }

            // The table texts may contain quotes and real newline characters; both are kept as
            // they are inside the element content.
            erg = "<_g10_error>";
            erg += "<_g10_ErrorCode>" + Instance.errorCode + "</_g10_ErrorCode>";
            erg += "<_g10_ErrorDescription>" + Instance.description + "</_g10_ErrorDescription>";
            erg += "<_g10_ErrorSolution>" + Instance.solution + "</_g10_ErrorSolution>";
            erg += "<_g10_ErrorPrivateSolution>" + Instance.privateSolution + "</_g10_ErrorPrivateSolution>";
            erg += "</_g10_error>";
            return erg;
        }

        /// <summary>
        /// True only for a positive code. Because it reads the shared Instance, it reports an error
        /// set by any caller since the last ClearError.
        /// </summary>
        public static bool HasError()
        {
            if (ServerError.Instance.errorCode > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Overwrites any earlier error without checking the code and always returns true. The
        /// description is not chosen here but later, when BuildErrorXml runs.
        /// </summary>
        public static bool SetError(int e, string privateSolutionText)
        {
            Instance.errorCode = e;
            Instance.privateSolution = privateSolutionText;
            return true;

        }

        /// <summary>
        /// Description and solution keep their last text after this, but BuildErrorXml does not
        /// write them out for code 0.
        /// </summary>
        public static bool ClearError()
        {
            Instance.errorCode = 0;
            Instance.privateSolution = "";
            return true;
        }

    }


}
