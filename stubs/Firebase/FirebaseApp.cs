// Stand-in for the Firebase app (Firebase): the default app the database settings are made on.
namespace Firebase
{
    public class FirebaseApp
    {
        public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();
    }
}
