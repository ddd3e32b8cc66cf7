namespace BrameRia.SearchAPI.Communication
	{
	/// <summary>
	/// This class is used for error handling.
	/// </summary>
	/// <remarks>
	/// <p> _g10_error error number table</p>
	/// <p>field    : error no :  explanation
	/// <br> Info</br> : 2000 :  "No Error occurred."
	/// <br> Info</br> : 2001 :  "Missing >> _g10_error << section"
	/// <br> Info</br> : 2002 :  "Missing entry at >> _g10_error << section"
	/// <br> Info</br> : 2003 :  "An error has occurred at the SearchServer "
	/// <br> Info</br> : 2004 :  "Connecting to the SearchServer not possible "
	/// <br> Info</br> : 2005 :  "The server sent no response back "
	/// <br> Info</br> : 2999 :  "No Error Description available "
	/// </p>
	/// </remarks>
	public class SearchError
		{
         /// <summary>
         /// Is the namespace prefix used by the SearchServer
         /// </summary>
		private const string Prefix = "_g10";

		/// <summary>
		/// This stores the error no from _g10_error_no.
		/// </summary>
		protected string ErrorNumber;

		/// <summary>
		/// This stores the error explanation from _g10_error.
		/// </summary>
		protected string ErrorDescription;

		/// <summary>
		/// This stores a possible solution from _g10_error.
		/// </summary>
		protected string ErrorSolution;

		/// <summary>
		/// This stores if an error has occured
		/// </summary>
		protected bool IsError;
        


        /// <summary>
        /// Three free-form values kept beside the numbered error. They are set only by SetContext
        /// and emptied by the constructor, Reset and ClearContext.
        /// </summary>
        protected string ContextValue1;
        protected string ContextValue2;
        protected string ContextValue3;
        protected ErrorLanguage Language;

		/// <summary>
		/// This enumerator is used to control in which language an error is reported.
		/// </summary>
		public enum ErrorLanguage
			{
			/// <summary>
            /// German Error-Description and -Solution
			/// </summary>
			German = 1,
				
			/// <summary>
			/// English Error-Description and -Solution
			/// </summary>
			English = 2
			} // public enum ErrorLanguage

		/// <summary>
		/// Constructor of the class
		/// </summary>
		public  SearchError(ErrorLanguage eLanguage)
			{			
			// Language must be set first, because SetErrorCode picks the message table from it.
			Language = eLanguage;
			SetErrorCode("2000"); // set init value, for no error
			IsError = false; // set the _error_occurrance flag
            ContextValue1 = "";
            ContextValue2 = "";
            ContextValue3 = "";
		
            }

		/// <summary>
		/// calls the functions to set the error according the language.
		/// </summary>
		/// <param name="errorCode">the error code which should be explained in short</param>
		public void SetErrorCode(string errorCode)
			{			
			// Only German and English have a table. Any other value, such as a cast number, leaves
			// number, description, solution and IsError as they were, which is null after
			// construction.
			if (Language == ErrorLanguage.German )
				SetGermanError(errorCode);

			if (Language == ErrorLanguage.English )
				SetEnglishError(errorCode);
			
			} // SetErrorCode
		

		/// <summary>
		/// This reports the error in german language.
		/// </summary>
		/// <param name="errorCode">the error code which should be explained in short</param>
		/// <remarks>
		/// <p>
		/// This function sets number, description and solution for the given code.
		/// The _error_occurrance flag is set, except for the code "2000".
		/// </p>
		/// <p>The posible error report error can be:
		/// <list type="bullet">
		/// <item>
		/// <description>					
		/// "2000" -> Kein Fehler aufgetreten.
		/// </description>
		/// </item>
		/// <item>
		/// <description>				
		/// "2001" -> Fehlender >> _g10_error << Block in der XML Antwort vom SearchServer.
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// "2002" -> Fehlender Eintrag im >> _g10_error << Block in der XML Antwort vom SearchServer.
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// "2003" -> Er ist ein Fehler beim SearchServer aufgetreten.
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// "2004" -> Es konnte keine Verbindung mit dem SearchServer hergestellt werden.
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// "2005" -> Der Server hat keine Antwort zurueckgesandt.
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// "2999" -> Not defined error
		/// </description>
		/// </item>
		/// </list> 
		/// 
		/// </p>
		/// </remarks>		
		private void SetGermanError(string errorCode)
			{

         // this global variable signals weither an error has occured or not
         IsError = true;

			// IsError is raised before the switch, so every code except "2000" leaves it true,
			// including unknown codes and null, which C# routes to default.
			switch (errorCode)
				{					

					case "2000":
						{
						IsError = false;
						ErrorNumber = errorCode;
                  ErrorDescription = "Kein Fehler aufgetreten.";
                  ErrorSolution = "";

						break;						
						}
					case "2001":
						{
						ErrorNumber = errorCode;
                  ErrorDescription = "Fehlender >> _g10_error << Block in der XML Antwort vom SearchServer.";
                  ErrorSolution = "";
						break;						
						}
					case "2002":
						{
						ErrorNumber = errorCode;
                  ErrorDescription = "Fehlender Eintrag im >> _g10_error << Block in der XML Antwort vom SearchServer.";
                  ErrorSolution = "";
						break;						
						}
					case "2003": 
						{						
						ErrorNumber = errorCode;
                  ErrorDescription = "Er ist ein Fehler beim SearchServer aufgetreten.";
                  ErrorSolution = "Für weitere Informationen siehe SearchServer-Fehlermeldung.";

						break;						
						}
					case "2004":
						{
						ErrorNumber = errorCode;
                  ErrorDescription = "Es konnte keine Verbindung mit dem SearchServer hergestellt werden.";
                  // The solution text lists several possible causes separated by newline
                  // characters.
                  ErrorSolution = "- Die Serveradresse ist falsch\n- Die Portnummer ist falsch\n- Der Server ist nicht bereit\n- Oder die Anfrage war inkorrekt";

                  break;						
						}
					case "2005":
						{
						ErrorNumber = errorCode;
                  ErrorDescription = "Der Server hat keine Antwort zurückgesandt.";
                  ErrorSolution = "- Überprüfen sie ihre Anfrage.";
						break;						
						}

					// The given code is replaced by "2999", so the caller's original code is not
					// kept.
					default:
						{
						// falls es alle anderen Faelle sind
						ErrorNumber = "2999";
                  ErrorDescription = "Keine Fehlerbeschreiben vorhanden.";
						ErrorSolution = "Kein Lösungsvorschlag vorhanden";
						break;						
						}
					
					}// switch ..

			return;
			} // SetGermanError
                  

		/// <summary>
		/// This reports the error in english language.
		/// </summary>
		/// <param name="errorCode">the error code which should be explained in short</param>
		/// <remarks>
		/// <p>
		/// This function sets number, description and solution for the given code.
		/// The _error_occurrance flag is set, except for the code "2000".
		/// </p>
		/// <p>The posible error report error can be:
		/// <list type="bullet">
		/// <item>
		/// <description>					
		/// "2000" -> No Error occurred.
		/// </description>
		/// </item>
		/// <item>
		/// <description>				
		/// "2001" -> Missing >> _g10_error << section in XML answer from searchSever.
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// "2002" -> Missing entry at >> _g10_error << section in XML answer from SearchSever.
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// "2003" -> An error has occurred at the SearchServer
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// "2004" -> Connecting to the SearchServer not possible.
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// "2005" -> The server send no response back.
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// "2999" -> Not defined error
		/// </description>
		/// </item>
		/// </list> 
		/// 
		/// </p>
		/// </remarks>				
		private void SetEnglishError(string errorCode)
			{
         
         // this global variable signals weither an error has occured or not
         IsError = true;
			
			// Same table and IsError rule as SetGermanError; only the texts differ.
			switch (errorCode)
				{
					case "2000":
						{
                  IsError = false;
						ErrorNumber = errorCode;
						ErrorDescription = "No Error occurred.";
						ErrorSolution = "";
						break;						
						}
					case "2001":
						{
						ErrorNumber = errorCode;
						ErrorDescription = "Missing >> _g10_error << section in XML answer from searchSever.";
						ErrorSolution = "";
						break;						
						}
					case "2002":
						{
						ErrorNumber = errorCode;
						ErrorDescription = "Missing entry at >> _g10_error << section in XML answer from SearchSever.";
						ErrorSolution = "";
						break;						
						}
					case "2003":
						{
						ErrorNumber = errorCode;
						ErrorDescription = "An error has occurred at the SearchServer";
						ErrorSolution = "For further information see SearchServer message.";
						break;						
						}
					case "2004":
						{
						ErrorNumber = errorCode;
						ErrorDescription = "Connecting to the SearchServer not possible.";
						ErrorSolution = "- The server address is wrong\n- The portnumber is wrong\n- The server is down\n- Or the request was incorrect";
						break;						
						}
					case "2005":
						{
						ErrorNumber = errorCode;
						ErrorDescription = "The server send no response back.";
						ErrorSolution = "- Please check your request.";
						break;						
						}

					// Unknown codes are stored as "2999" here as well.
					default:
						{
						// falls es alle anderen Faelle sind
						ErrorNumber = "2999";
						ErrorDescription = "No Error Description available.";
						ErrorSolution = "No Error Solution available.";
						break;						
						}
					
					}// switch ..

			return;
			} // SetEnglishError
        

        /// <summary>
        /// Sets the error message to "2000" ( no error occured )
        /// and clears the customized error variables.
        /// </summary>
        public void Reset()
        {
            // Language is kept; only the error code and the context values go back to their start
            // state.
            SetErrorCode("2000"); // seto no error occured
            ClearContext();

        } // Reset


        /// <summary>
		/// This function creates a string with all relevant error information.
		/// </summary>
		/// <returns>the error number and the description in the chosen language</returns>
		/// <remarks>
		/// This function creates a string with all relevant error information.
		/// </remarks>		
		public override string ToString()
		{

            // Any language other than German gets the English wording here, whereas SetErrorCode
            // then sets nothing.
            if (Language == ErrorLanguage.German)
                return "Fehler Nr : " + ErrorNumber + " Beschreibung : " + ErrorDescription;
            else
                return "Error Nr : " + ErrorNumber + " Description : " + ErrorDescription;


		} // ToString
        
		
        
        /// <summary>
        /// Resets the 3 customized error variables to an empty string.
        /// </summary>
        public void ClearContext()
        {
            ContextValue1 = "";
            ContextValue2 = "";
            ContextValue3 = "";

        } // ClearContext

        /// <summary>
        /// Set the customized error varianbles to the values of the parameters.
        /// </summary>
        /// <param name="value1">Error Number</param>
        /// <param name="value2">Error Description</param>
        /// <param name="value3">Error Solution</param>
        public void SetContext(string value1, string value2, string value3)
        {
            // Values are stored as given without checks; null stays null.
            ContextValue1 = value1;
            ContextValue2 = value2;
            ContextValue3 = value3;

        } // SetContext

}
	} // namespace
