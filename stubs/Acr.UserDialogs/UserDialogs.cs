// Stand-in for Acr.UserDialogs, which no registry here serves: a toast is written to the console.
using System;

namespace Acr.UserDialogs
{
    public class UserDialogs
    {
        public static UserDialogs Instance { get; } = new UserDialogs();

        public void Toast(string message)
        {
            Console.WriteLine("Toast: " + message);
        }
    }
}
