/*
 * Declares what a sync client over a SQL database exposes: packaging, finalizing and tracking
 * local changes, importing table data and region packages, setting a database up as master or
 * published copy, and reading and updating user records. Implementations must be disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using CmnDatabaseExt;
using CmnGeneral;
using PrilelixDataModel;
using PrilelixLoginCommon;
using PrilelixSyncClientLib;

namespace SelreLix
{
	public interface IPrilelixSync : IPdbSyncRemotable, IDisposable
	{
		SqlConnectionString ConnectionString { get; }

		bool AnyUnpackagedChanges();
		long PackageLocalChanges(string? description = null);
		bool AnyIdlePackages();

		Task<long> FinalizeSessionWithRollbackAsync(long sessionID);

		void AddSyncTrack(DateTime startTime, DateTime endTime);

		Task<bool> DoesUserExistAsync(string userGUID);
		Task UpdateLocalUserRecordAsync(PrilelixUserConfig2 userConfig);

		/// <summary>
		/// The file-path overload takes a signature string; the stream overload does not. Both
		/// report progress as an int and accept a cancellation token.
		/// </summary>
		void ImportTableData(PrilelixDataContext.TABLE_ID eTableID, string dataFilePath, string signature, Action<int> reportProgress, CancellationToken cancellationToken);
		void ImportTableData(PrilelixDataContext.TABLE_ID eTableID, Stream fileStream, Action<int> reportProgress, CancellationToken cancellationToken);
		/// <summary>
		/// bEnable defaults to true, so a call with no argument enables the constraints and passing
		/// false disables them.
		/// </summary>
		void EnableTableConstraints(bool bEnable = true);

		void ImportRegionPackage(string dataFilePath, string signature);

		void ConfigureAsMaster(string adminName, string adminPassword);
		void ConfigurePublishedDatabase(Guid sourceDataSetID, SyncConnectionSpec masterConnection, string publicKey,
			string[] publishedRegions, string[] activeRegions, string parentSynchGuid,
			string serverSyncLookupKey, string serverSyncRegionLookupKey,
			string lockdownSyncFlag, string dbIdent, PrilelixSettings.PRILELIX_DB_TYPE eType);
		void SetDefaultSettings();

		void ActivateNewDatabase();
		void AddActiveRegions(IEnumerable<string> newRegions);

		void AuthenticateAsAdministrator();

		string GetSqlEngineVersion();
	}
}
