/*
 * Declares the contract for a synchronization service. It covers connection checks, version and
 * database settings, region and package queries, chunked package reads, session-based uploads,
 * publishing, user accounts and sync reporting. Many operations come in pairs: a synchronous form
 * and a Task-returning "2Async" or higher-numbered form that adds parameters or returns a richer
 * type. Several members return long identifiers that later calls take back. CheckForRemoteChanges
 * yields a task ID for MonitorAsyncTask and CancelAsyncTask, StartSession yields a session ID for
 * AddSessionData and FinalizeSession, and ReportSyncStarted yields a sync ID for ReportSyncEnded.
 * Implementations are IDisposable, so whoever holds one must dispose it.
 */
using System;
using System.Threading.Tasks;
using PrilelixDataModel;
using CmnWebAPI;
using PrilelixLoginCommon;
using static PrilelixLoginCommon.PrilelixUserManagement;
using PrilelixSyncClientLib;


namespace SelreLix
{
    /// <summary>
    /// Interface which remote proxies are allowed to contact on
    /// the server side
    /// </summary>
    [PdbWebInterface]
    public interface IPdbSyncRemotable : IDisposable
    {
        /// <summary>
        /// These three getters carry PdbWebIgnore, while GetLimits and GetActiveClaims return the
        /// same types as Limits and ActiveClaims through methods that lack the attribute.
        /// </summary>
        string Description { [PdbWebIgnore] get; }

        PrilelixSyncLimits Limits { [PdbWebIgnore] get; }

        PrilelixClaims ActiveClaims { [PdbWebIgnore] get; }

        void TestConnection();

        void UpdateStoredProcedures();

        /// <summary>
        /// Besides the bool result, taskID comes back through an out parameter; that ID is what
        /// MonitorAsyncTask and CancelAsyncTask accept.
        /// </summary>
        bool CheckForRemoteChanges(out long taskID);

        VersionRequirements GetVersionRequirements();

        void SetVersionRequirements(VersionRequirements requirements);

        /// <summary>
        /// Unlike SetVersionRequirements, this form also takes a byte array named cert alongside
        /// the requirements.
        /// </summary>
        Task SetVersionRequirements2Async(VersionRequirements requirements, byte[] cert);

        string GetVersionUsageReport();

        PrilelixSyncLimits GetLimits();

        PrilelixLoginInfo GetLoginInfo();

        /// <summary>
        /// Alongside the returned claims, a connection name comes back through masterConnection.
        /// </summary>
        PrilelixClaims GetLoginClaims(string userName, string password, out string masterConnection);

        PrilelixClaims GetActiveClaims();

        PdbAdminOptions GetDatabaseConfiguration();

        void GetRegionConfiguration(out PrilelixDataModel.PrilelixDataContext.RegionInfo[] allowedRetrievalRegions, 
            out PdbAdminOptions dbConfig, out string masterName);

        void SetDatabaseConfiguration(PdbAdminOptions dbConfig);

        Task<DatabaseCfgValues> GetDatabaseConfiguration2Async(string[] globalValues, string[] localValues);

        /// <summary>
        /// Global and local settings travel as separate key/value arrays, matching the two name
        /// arrays that GetDatabaseConfiguration2Async takes.
        /// </summary>
        Task SetDatabaseConfiguration2Async(System.Collections.Generic.KeyValuePair<string, string>[] globalValues,
            System.Collections.Generic.KeyValuePair<string, string>[] localValues);

        void GetDatabaseInfo(out Guid databaseID, out Guid dataSetID, out string publicKey);

#pragma warning disable CS0618 // Type or member is obsolete
        Task<DatabaseInfo> GetSyncDatabaseInfoAsync();
#pragma warning restore CS0618 // Type or member is obsolete

        /// <summary>
        /// Extends GetDatabaseInfo's three outputs with five more string outputs, all filled by one
        /// call.
        /// </summary>
        void GetDatabaseInfo2(out Guid databaseID, out Guid dataSetID, out string publicKey,
            out string synchGuid, out string serverSyncLookupKey, out string serverSyncRegionLookupKey,
            out string lockdownSyncFlag, out string dbIdent);

        PrilelixDataContext.RegionInfo[] GetAvailableRegions();

        PrilelixDataContext.RegionInfo[] GetAllowedRetrievalRegions();

        string [] GetOriginalPublishedRegions();

        string[] GetActiveRegions();

        string GetGlobalSetting(string name);

        /// <summary>
        /// selectedRegions defaults to null, so callers may omit it here and in the 2Async form.
        /// </summary>
        Guid GetLatestMasterPackage(string[] selectedRegions = null);

        Task<MasterPackageInfo> GetLatestMasterPackage2Async(string[] selectedRegions = null);

        Guid DetermineStartingPoint(Guid latestMasterPackageID, string[] selectedRegions);

        Task<MasterPackageInfo> DetermineStartingPoint2Async(Guid latestMasterPackageID, string[] selectedRegions);

        PackageInfo[] GetMasterPackageInfo(Guid afterPackageID, string[] selectedRegions);

        Task<PackageInfo[]> GetMasterPackageInfo2Async(Guid afterPackageID, string[] selectedRegions);

        /// <summary>
        /// Adds a long maxMasterApplyOrder to the 2Async parameters, sent together with the
        /// afterPackageID cursor.
        /// </summary>
        Task<PackageInfo[]> GetMasterPackageInfo3Async(Guid afterPackageID, string[] selectedRegions,
            long maxMasterApplyOrder);

        Task<PackageListInfo> GetMasterPackageListInfoAsync(Guid afterPackageID, string[] selectedRegions);

        Task<PackageListInfo> GetMasterPackageListInfo2Async(Guid afterPackageID, string[] selectedRegions,
            long maxMasterApplyOrder);

        Task<PackageListInfo> GetMasterPackageListInfo3Async(Guid afterPackageID, string[] selectedRegions,
            long maxMasterApplyOrder);

        /// <summary>
        /// Unlike the master package queries, afterPackageID is nullable here and in the
        /// active-package variants.
        /// </summary>
        PackageInfo[] GetActivePackageInfo(Guid? afterPackageID);

        Task<PackageInfo[]> GetActivePackageInfo2Async(Guid? afterPackageID, string[] selectedRegions);

        Task<PackageListInfo> GetActivePackageListInfoAsync(Guid? afterPackageID, string[] selectedRegions);

        Task<PackageListInfo> GetActivePackageListInfo2Async(Guid? afterPackageID, string[] selectedRegions);

        PackageInfo[] FilterActivePackages(PackageInfo[] activePackages, Guid latestCommonMasterPackageID);

        Task<PackageInfoSet> FindExistingPackagesAsync(Guid[] checkPackages, bool bCheckMasterPackages);

        /// <summary>
        /// Package data is requested as a slice given by offset and count, both ints, keyed by the
        /// package Guid.
        /// </summary>
        byte[] ReadPackageData(Guid packageID, int offset, int count);

        Task<byte[]> ReadPackageData2Async(Guid packageID, int offset, int count);

        string ReadPackageSignature(Guid packageID);

        Task<string> ReadPackageSignature2Async(Guid packageID);

        /// <summary>
        /// The returned ID is passed to AddSessionData, possibly several times, and then to
        /// FinalizeSession. Each data piece carries an applyOrder, a packagePosition and a
        /// signature.
        /// </summary>
        long StartSession();

        Task<long> StartSession2Async();

        void AddSessionData(long sessionID, int applyOrder, byte[] data, int packagePosition,
            string signature);

        Task AddSessionData2Async(long sessionID, int applyOrder, byte[] data, int packagePosition,
            string signature);

        long FinalizeSession(long sessionID);

        Task<long> FinalizeSession2Async(long sessionID);

        long[] GetSessions(string userGUID = null);

        void GetSessionInfo(long sessionID, out string userGUID, out string comments, out DateTime lastActiveTime,
            out DateTime? completedTime);

        void PublishRegions(string robotPassword = null, string destination = null, string[] regionList = null);

        DateTime[] GetPublishedTimes(string[] requiredRegions = null);

        Task<PublishInfo[]> GetPublishInfoAsync(string[] requiredRegions = null);

        string[] GetPublishedRegionList(DateTime publishTime);

        Task<PublishApplyFrame> GetPublishApplyFrameAsync(DateTime publishTime);

        /// <summary>
        /// Returns a long size and yields blockSize via an out parameter. GetPublishedData then
        /// takes a long position, together with a region and table name, for the same publishTime.
        /// </summary>
        long GetPublishedDataSize(DateTime publishTime, string[] selectedRegions, out int blockSize);

        byte[] GetPublishedData(DateTime publishTime, string regionGUID, string tableName, long position);

        /// <summary>
        /// Takes the caller's previous OperationProgress along with the task ID and returns an
        /// OperationProgress.
        /// </summary>
        OperationProgress MonitorAsyncTask(long taskID, OperationProgress progress);

        void CancelAsyncTask(long taskID);

        void SetRobotPassword(string robotPassword);

        void SetPublishDestination(string destination);

        string GetPublishDestination();

        PrilelixUserConfig[] GetUserAccounts(string searchTerm = null);

        Task<PrilelixUserConfig2[]> GetUserAccounts2Async(string searchTerm = null);

        PrilelixUserInfo[] GetUserInfoList(string regionGUID = null);

        PrilelixUserConfig GetUserDetail(string userGUID);

        Task<PrilelixUserConfig2> GetUserDetail2Async(string userGUID);

        /// <summary>
        /// newPassword defaults to null, so an update call can leave it out.
        /// </summary>
        PrilelixUserConfig UpdateUserAccount(string userGUID, PrilelixUserConfig updatedUser, string newPassword = null);

        Task<PrilelixUserConfig2> UpdateUserAccount2Async(string userGUID, PrilelixUserConfig2 updatedUser, 
            string newPassword = null);

        void SetUserPassword(string userGUID, string password);

        PrilelixUserConfig CreateUserAccount(PrilelixUserConfig newUser, string password);

        Task<PrilelixUserConfig2> CreateUserAccount2Async(PrilelixUserConfig2 newUser, string password);

        bool DeleteUserAccount(string userGUID);

        bool RestoreUserAccount(string userGUID);

        /// <summary>
        /// The returned long is the syncID that ReportSyncEnded takes, together with an error
        /// message and the counts of bytes pushed and pulled.
        /// </summary>
        long ReportSyncStarted(string mainAppVersion, string syncClientVersion, string[] selectedRegions);

        Task<long> ReportSyncStarted2Async(string mainAppVersion, string syncClientVersion, string[] selectedRegions,
            string sqlEngineVersion, string osUser);

        void ReportSyncEnded(long syncID, string errorMessage, long bytesPushed, long bytesPulled);

        /// <summary>
        /// Both the request and the reply are raw byte arrays.
        /// </summary>
        Task<byte[]> HandleSiteLicenseRequestAsync(byte[] reqData);

    }

}
