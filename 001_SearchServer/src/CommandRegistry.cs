namespace DalbeLia.SearchServer {
    using System.Collections;

    /// <summary>
    /// The lookup tables of the command words: each is filled by its first user.
    /// </summary>
    public class CommandRegistry
    {
        // verbs of CommandDispatcher.strCommand
        public static Hashtable DispatcherCommands = null;
        // verbs of the HTTP requests (BridgeForm.HandleCommand)
        public static Hashtable Commands = null;
        // operators of a select condition (Neuronen.ParseSearchExpression)
        public static Hashtable Operators = null;
        // tags of the HTML importer (DalbeLia.Importer.HtmlConverter)
        public static Hashtable TagList = null;
    }
}
