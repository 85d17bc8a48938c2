// Stand-ins for the service interfaces of the Cymevio framework (not served by any package
// registry): only the members a caller calls through them.
namespace Cymevio.Framework.Services
{
    public interface IMessageService
    {
    }

    public interface IReportService
    {
    }

    public interface IProgressBarService
    {
    }

    public interface IProgressService
    {
    }

    public interface IConnectionService
    {
    }

    public interface IFrameworkServiceProvider
    {
    }

    public interface IApplicationService
    {
    }

    public interface IDataService
    {
    }

    public interface IWorkbenchService
    {
    }

    public interface IEditorService
    {
    }
}
