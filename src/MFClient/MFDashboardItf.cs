/*
 * Declares the COM contract between a host and a managed report viewer: the viewer implements
 * IMFManagedReport, and the host passes an IMFSSRSDataSource to Initialize. The viewer calls back
 * through that data source for report parameter values, credentials, localized strings and display
 * settings, and to report readiness, errors and dataset refresh. The enums and structs carry these
 * values across the boundary, so their numeric values and field layouts must match the native
 * side.
 */
using System;
using System.Runtime.InteropServices;
using CyviRel.Common.Definitions;


namespace CyviRel.Client.MFDashboardItf
{
	using GUID = System.Guid;

	#region Enums

	[ComVisible( true )]
	public enum SSRSParamType
	{
		/// <summary>
		/// Each value is set explicitly because it crosses the boundary as an integer; renumbering
		/// or reordering breaks callers on the other side.
		/// </summary>
		Boolean	= 0,
		DateTime	= 1,
		Float	= 2,
		Integer	= 3,
		String	= 4
	};

	[ComVisible( true )]
	public enum SSRSZoomMode
	{
		FullPage                  = 0,
		PageWidth                 = 1,
		Percent                   = 2
	};

	[ComVisible( true )]
	public enum ReportLayoutHint
	{
		Portrait  = 0,
		Landcsape = 1,
		Floating  = 2
	};

	#endregion
	#region Structs

	/// <summary>
	/// Sequential layout means fields are marshalled in declaration order; Unicode marshals
	/// parameterName as wide characters.
	/// </summary>
	[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
		[ComVisible( true )]
        public struct SSRSParameterInfo
	{
		public string                parameterName;
		public SSRSParamType         parametertype;
		/// <summary>
		/// By default a struct bool field marshals as a 4-byte Win32 BOOL, not a single byte.
		/// </summary>
		public bool                  canReceiveMultipleValues;
	}

	[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
		[ComVisible( true )]
        public struct SSRSParameterValue
	{
		/// <summary>
		/// Marks whether the host supplied a value for this parameter; valueStrings holds one or
		/// more values as strings.
		/// </summary>
		public bool                 valueSet;
		[MarshalAs( UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
		public string[]             valueStrings;
	}

	[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
		[ComVisible( true )]
        public struct SSRSParameterValueFixedArray
	{
		/// <summary>
		/// Embeds exactly 64 entries inline, so this form can carry at most 64 parameter values.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=64)]
		public SSRSParameterValue[]  values;
	}

	#endregion Structs
	#region Interfaces

	[
		Guid( ComGuids.UUID_STRING_IMFManagedReport ),
		InterfaceType( ComInterfaceType.InterfaceIsIUnknown )
	]
	public interface IMFManagedReport
	{
		/// <summary>
		/// Both timeouts are in milliseconds; the data source passed here is the viewer's only
		/// channel back to the host.
		/// </summary>
		void Initialize( IntPtr parentWindowHwnd, int posX, int posY, int width, int height, IMFSSRSDataSource paramDataSource, ReportLayoutHint layoutHint, int networkTimeoutMs, int renderingTimeoutMs, int timeoutRetryCount);

        void Uninitialize();

        void NotifyResize( int posX, int posY, int width, int height);

		void SetSSRSContent( string url );

        void NotifyContextChange();
	}

	[
		Guid( ComGuids.UUID_STRING_IMFSSRSParamDataSource ),
		InterfaceType( ComInterfaceType.InterfaceIsIUnknown )
	]
	public interface IMFSSRSDataSource
	{
		/// <summary>
		/// SizeParamIndex ties each array's length to a count argument: parameterInfos uses
		/// parameterInfoCount and the returned parameterValues uses parameterValueCount.
		/// </summary>
		void GetParameterValues( 
            int                                                       parameterInfoCount, 
            [MarshalAs( UnmanagedType.LPArray, SizeParamIndex = 0)] SSRSParameterInfo[]	parameterInfos, 
            out int                                                   parameterValueCount, 
            [MarshalAs( UnmanagedType.LPArray, SizeParamIndex = 2)] out SSRSParameterValue[] parameterValues);

		/// <summary>
		/// Same query as GetParameterValues, but the values come back in the fixed 64-slot struct
		/// instead of a counted array.
		/// </summary>
		void GetParameterValues35( 
            int                                                       parameterInfoCount, 
            [MarshalAs( UnmanagedType.LPArray, SizeParamIndex = 0)] SSRSParameterInfo[]	parameterInfos, 
            out int                                                   parameterValueCount,
            out SSRSParameterValueFixedArray                          parameterValues);

		string GetLocalizedString( int resID );
    
		void GetReportAccessAccountDetails(     out string username,   			// valid if !useFormsAuthentication
                                                out string domain,              // valid if !useFormsAuthentication
                                                out string password,            // valid if !useFormsAuthentication
                                                out bool useFormsAuthentication);

		void GetDisplayProperties(  out bool              defaults,
                                    out SSRSZoomMode      zoomMode,
                                    out int               zoomPercent,          // valid if zoomMode == SSRSZoomMode.Percent
                                    out bool              paramsVisible );

		void SetDisplayProperties(SSRSZoomMode           zoomMode,
                                    int                   zoomPercent,          // valid if zoomMode == SSRSZoomMode.Percent
				                    bool                  paramsVisible );

		void NotifyReportReady();

		void NotifyError( string error );

		void NotifyErrorHR(int error);

		/// <summary>
		/// The out flag reports whether a refresh for this URL has started or is already running.
		/// </summary>
		void TriggerDatasetRefreshBasedOnURL(string url, out bool refreshStartedOrOngoing);
        
        void QueryRefreshState(string url, out bool isFinished);
	}


	#endregion
}
