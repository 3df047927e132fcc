/*
 * Checks that MakeSign is the lowercase hex MD5 of the request's fields in a fixed order with the
 * key appended. It also checks that DefaultEntry.InvokeCompleted raises Completed with the entry
 * as sender and does nothing without a subscriber.
 */
using System.Security.Cryptography;
using System.Text;
using BusinessApp.Model;
using UIFramework.Views;
using Xunit;

namespace BusinessApp.Tests
{
    public class AppTests
    {
        [Fact]
        public void MakeSign_IsTheMd5OfTheFieldsInTheirOrder()
        {
            Helpers.StartApp();
            var model = new BaseRequestModel<string> { ApiName = "AppUpdate", Token = "t", Data = "" };

            // The empty string Data enters the sign in its JSON form, two quotes.
            var fields = $"AppUpdate{model.Ticket}1.0tYOUR_MERCHANT_TOKEN10\"\"{SignHelper.Key}";
            Assert.Equal(Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(fields))).ToLower(), model.MakeSign());
        }

        [Fact]
        public void DefaultEntry_InvokeCompleted_RaisesCompleted_AndNothingWithoutSubscribers()
        {
            var entry = new DefaultEntry();
            // This first call has no subscriber and must not throw.
            entry.InvokeCompleted();

            object sender = null;
            entry.Completed += (s, e) => sender = s;
            entry.InvokeCompleted();

            Assert.Same(entry, sender);
        }
    }
}
