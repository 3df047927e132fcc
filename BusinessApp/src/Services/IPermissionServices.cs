/*
 * Platform contract to check photo permission asynchronously and to request it without returning a
 * result.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;
namespace BusinessApp.Services
{
    public interface IPermissionServices
    {
        Task<PermissionStatus> CheckPermissionAsyncPhoto();

        void RequestPermissionPhoto();
    }
}
