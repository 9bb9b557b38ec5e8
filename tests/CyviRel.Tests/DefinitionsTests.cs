/*
 * xUnit facts check that the shared definitions agree: both version strings join the four version
 * numbers, ComGuids constants are distinct GUIDs, and both report interfaces have the expected
 * interface IDs and are IUnknown-based.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using CyviRel.Client.MFDashboardItf;
using CyviRel.Common.Definitions;
using Xunit;

namespace CyviRel.Tests
{
	public class DefinitionsTests
	{
		[Fact]
		public void VersionStringsJoinTheVersionNumbers()
		{
			int[] numbers = { VersionInfo.M_MAJOR_VERSION, VersionInfo.M_MINOR_VERSION, VersionInfo.M_BUILD_NUMBER, VersionInfo.M_PATCH_NUMBER };
			Assert.Equal( VersionInfo.M_VERSION_STRING, string.Join( ".", numbers ) );
			Assert.Equal( VersionInfo.M_VERSION_STRING_WITH_UNDERSCORES, string.Join( "_", numbers ) );
		}

		[Fact]
		public void ComGuidsAreDistinctGuids()
		{
			// Only const string fields (IsLiteral) are collected, so static readonly or non-string
			// members are not checked; GetRawConstantValue reads each constant's compiled value.
			string[] ids = typeof( ComGuids ).GetFields( BindingFlags.Public | BindingFlags.Static )
				.Where( field => field.IsLiteral && field.FieldType == typeof( string ) )
				.Select( field => (string) field.GetRawConstantValue() )
				.ToArray();
			Assert.NotEmpty( ids );
			Assert.All( ids, id => Assert.True( Guid.TryParseExact( id, "D", out _ ), id ) );
			// Parsing before Distinct compares GUID values rather than text, so the same GUID
			// written in different letter case still counts as a duplicate.
			Assert.Equal( ids.Length, ids.Select( Guid.Parse ).Distinct().Count() );
		}

		[Fact]
		public void ReportInterfacesCarryTheirComIdentities()
		{
			Assert.Equal( new Guid( ComGuids.UUID_STRING_IMFManagedReport ), typeof( IMFManagedReport ).GUID );
			Assert.Equal( new Guid( ComGuids.UUID_STRING_IMFSSRSParamDataSource ), typeof( IMFSSRSDataSource ).GUID );
			Assert.All( new[] { typeof( IMFManagedReport ), typeof( IMFSSRSDataSource ) },
				type => Assert.Equal( ComInterfaceType.InterfaceIsIUnknown, type.GetCustomAttribute<InterfaceTypeAttribute>().Value ) );
		}
	}
}
