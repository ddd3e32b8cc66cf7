/*
 * Groups five static Hashtable lookups shared across the process; none is initialized here, so
 * each stays null until assigned.
 */
using System.Collections;

internal class SearchMaps
{
	internal static System.Collections.Hashtable ColumnNames;
	internal static System.Collections.Hashtable TagNames;
	internal static System.Collections.Hashtable FieldMap;
	internal static System.Collections.Hashtable ValueMap;
	internal static System.Collections.Hashtable OperatorMap;
}
