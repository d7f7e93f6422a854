// Signs in to the messenger client through its COM interfaces and, once signed in, opens an instant message
// to a contact. Needs Windows with the messenger client registered; without COM (under mono) new Messenger()
// stops at ole32.dll.
// Usage: MessengerExample.exe <sign-in name> <password> <contact>
using System;
using CommunicatorAPI;

class Program
{
    static void Main(string[] args)
    {
        Messenger messenger = new Messenger();
        messenger.OnSignin += hr =>
        {
            if (hr < 0)
            {
                Console.WriteLine("Sign-in failed: 0x" + hr.ToString("X8"));
                return;
            }
            Console.WriteLine("Signed in as " + args[0]);
            messenger.InstantMessage(args[2]);
        };
        messenger.Signin(0, args[0], args[1]);
        Console.WriteLine("Press Enter to quit.");
        Console.ReadLine();
    }
}
