using System;
using CyviRel.Client.MFDashboardItf;
using CyviRel.Common.Definitions;

namespace CyviRel.Examples.ReportViewerInfo
{
	public static class Program
	{
		public static void Main()
		{
			Console.WriteLine( VersionInfo.M_VERSION_INFO_PRODUCT_NAME + " " + VersionInfo.M_VERSION_STRING );
			Console.WriteLine( VersionInfo.M_VERSION_INFO_LEGAL_COPYRIGHT );
			Console.WriteLine( "Report viewer CLSID:  {" + ComGuids.CLSID_STRING_MFReportViewer_SSRS + "}" );
			// Type.GUID reads the interface's GUID, and the "B" format wraps it in braces, so the
			// upper-cased result has the same shape as the CLSID line above.
			Console.WriteLine( "IMFManagedReport IID:  " + typeof( IMFManagedReport ).GUID.ToString( "B" ).ToUpperInvariant() );
			Console.WriteLine( "IMFSSRSDataSource IID: " + typeof( IMFSSRSDataSource ).GUID.ToString( "B" ).ToUpperInvariant() );
		}
	}
}
