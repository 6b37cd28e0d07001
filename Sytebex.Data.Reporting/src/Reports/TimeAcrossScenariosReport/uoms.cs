/*
 * Two named nested-dictionary types: DetailStruct maps long keys to int-keyed doubles, and
 * ParentDetailStruct adds two long-keyed levels above a DetailStruct.
 */
namespace Sytebex.Data.Reporting.Reports.TimeAcrossScenariosReport
{
	using System.Collections.Generic;
	internal class DetailStruct : System.Collections.Generic.Dictionary<long, System.Collections.Generic.Dictionary<int, double>>
	{
	}
	internal class ParentDetailStruct : System.Collections.Generic.Dictionary<long, System.Collections.Generic.Dictionary<long, DetailStruct>>
	{
	}
}
