// Stand-in for Node.FtpServer, the FTP server library the panel's FTP tool derives from. The
// package FubarDev.FtpServer serves the protocol on the given port of 127.0.0.1; its membership
// provider and file system here hand login, listing, fetching, storing and deleting to the
// subclass (one folder: the entries the subclass lists).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using FubarDev.FtpServer;
using FubarDev.FtpServer.AccountManagement;
using FubarDev.FtpServer.BackgroundTransfer;
using FubarDev.FtpServer.FileSystem;
using FubarDev.FtpServer.FileSystem.Error;
using FubarDev.FtpServer.FileSystem.Generic;
using Microsoft.Extensions.DependencyInjection;

namespace Node
{
    public abstract class FtpServer : IDisposable
    {
        ServiceProvider services;
        IFtpServerHost host;

        protected abstract bool Login(string username, string password);
        protected abstract void List(string pathname, TextWriter output);
        protected abstract void Retreive(string pathname, Stream output);
        protected abstract void Store(string pathname, Stream input);
        protected abstract void Delete(string pathname);

        /// <summary>Adds one file to a listing (output is the writer List was given).</summary>
        protected void WriteFileInfo(TextWriter output, long size, DateTime date, string name)
        {
            ((Listing)output).Entries.Add(new FileEntry(name, size, date));
        }

        public void Listen(int port)
        {
            Files files = new Files(this);
            ServiceCollection collection = new ServiceCollection();
            collection.Configure<FtpServerOptions>(options => { options.ServerAddress = "127.0.0.1"; options.Port = port; });
            collection.AddFtpServer(builder => builder.Services.AddSingleton<IMembershipProvider>(files).AddSingleton<IFileSystemClassFactory>(files));
            services = collection.BuildServiceProvider();
            host = services.GetRequiredService<IFtpServerHost>();
            Task.Run(() => host.StartAsync(CancellationToken.None)).Wait();     // off the caller's synchronization context (a form's)
        }

        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (host != null)
                Task.Run(() => host.StopAsync(CancellationToken.None)).Wait();
            if (services != null)
                services.Dispose();
        }

        class Listing : StringWriter
        {
            public readonly List<IUnixFileSystemEntry> Entries = new List<IUnixFileSystemEntry>();
        }

        class Entry : IUnixFileSystemEntry
        {
            public Entry(string name, long size, DateTime date)
            {
                Name = name;
                Size = size;
                LastWriteTime = new DateTimeOffset(date.Ticks, TimeSpan.Zero);
            }

            public string Name { get; }
            public long Size { get; }
            public DateTimeOffset? LastWriteTime { get; }
            public DateTimeOffset? CreatedTime => LastWriteTime;
            public long NumberOfLinks => 1;
            public string Owner => "ftp";
            public string Group => "ftp";
            public virtual IUnixPermissions Permissions => new GenericUnixPermissions(new GenericAccessMode(true, true, false), new GenericAccessMode(true, false, false), new GenericAccessMode(true, false, false));
        }

        class FileEntry : Entry, IUnixFileEntry
        {
            public FileEntry(string name, long size, DateTime date) : base(name, size, date) { }
        }

        class Folder : Entry, IUnixDirectoryEntry
        {
            public Folder() : base("", 0, DateTime.Now) { }
            public override IUnixPermissions Permissions => new GenericUnixPermissions(new GenericAccessMode(true, true, true), new GenericAccessMode(true, false, true), new GenericAccessMode(true, false, true));
            public bool IsRoot => true;
            public bool IsDeletable => false;
        }

        /// <summary>The one folder. A name is looked up without listing (List tells the subclass
        /// that a client has listed), so any name is found; a fetch that Retreive writes nothing
        /// for fails with 550.</summary>
        class Files : IMembershipProvider, IFileSystemClassFactory, IUnixFileSystem
        {
            readonly FtpServer server;

            public Files(FtpServer server)
            {
                this.server = server;
            }

            public Task<MemberValidationResult> ValidateUserAsync(string username, string password)
            {
                if (!server.Login(username, password))
                    return Task.FromResult(new MemberValidationResult(MemberValidationStatus.InvalidLogin));
                ClaimsIdentity identity = new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, username) }, "Node");
                return Task.FromResult(new MemberValidationResult(MemberValidationStatus.AuthenticatedUser, new ClaimsPrincipal(identity)));
            }

            public Task<IUnixFileSystem> Create(IAccountInformation accountInformation) => Task.FromResult<IUnixFileSystem>(this);

            public bool SupportsAppend => false;
            public bool SupportsNonEmptyDirectoryDelete => false;
            public StringComparer FileSystemEntryComparer => StringComparer.Ordinal;
            public IUnixDirectoryEntry Root { get; } = new Folder();

            public Task<IReadOnlyList<IUnixFileSystemEntry>> GetEntriesAsync(IUnixDirectoryEntry directoryEntry, CancellationToken cancellationToken)
            {
                Listing listing = new Listing();
                server.List("/", listing);
                return Task.FromResult<IReadOnlyList<IUnixFileSystemEntry>>(listing.Entries);
            }

            public Task<IUnixFileSystemEntry> GetEntryByNameAsync(IUnixDirectoryEntry directoryEntry, string name, CancellationToken cancellationToken)
                => Task.FromResult<IUnixFileSystemEntry>(new FileEntry(name, 0, default(DateTime)));

            public Task<Stream> OpenReadAsync(IUnixFileEntry fileEntry, long startPosition, CancellationToken cancellationToken)
            {
                MemoryStream output = new MemoryStream();
                server.Retreive("/" + fileEntry.Name, output);
                if (output.Length == 0)
                    throw new FileUnavailableException(fileEntry.Name + ": no such file");
                output.Position = startPosition;
                return Task.FromResult<Stream>(output);
            }

            public Task<IBackgroundTransfer> CreateAsync(IUnixDirectoryEntry targetDirectory, string fileName, Stream data, CancellationToken cancellationToken)
            {
                server.Store("/" + fileName, data);
                return Task.FromResult<IBackgroundTransfer>(null);
            }

            public Task<IBackgroundTransfer> ReplaceAsync(IUnixFileEntry fileEntry, Stream data, CancellationToken cancellationToken)
                => CreateAsync(Root, fileEntry.Name, data, cancellationToken);

            public Task UnlinkAsync(IUnixFileSystemEntry entry, CancellationToken cancellationToken)
            {
                server.Delete("/" + entry.Name);
                return Task.CompletedTask;
            }

            public Task<IBackgroundTransfer> AppendAsync(IUnixFileEntry fileEntry, long? startPosition, Stream data, CancellationToken cancellationToken) => throw new NotSupportedException();
            public Task<IUnixDirectoryEntry> CreateDirectoryAsync(IUnixDirectoryEntry targetDirectory, string directoryName, CancellationToken cancellationToken) => throw new NotSupportedException();
            public Task<IUnixFileSystemEntry> MoveAsync(IUnixDirectoryEntry parent, IUnixFileSystemEntry source, IUnixDirectoryEntry target, string fileName, CancellationToken cancellationToken) => throw new NotSupportedException();
            public Task<IUnixFileSystemEntry> SetMacTimeAsync(IUnixFileSystemEntry entry, DateTimeOffset? modify, DateTimeOffset? access, DateTimeOffset? create, CancellationToken cancellationToken) => throw new NotSupportedException();
        }
    }
}
