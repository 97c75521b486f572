// Stand-in for the Firebase Realtime Database (Firebase.Database): the tree is read from the JSON file named by FIREBASE_DATABASE_FILE.
namespace Firebase.Database
{
    public class FirebaseDatabase
    {
        public static FirebaseDatabase DefaultInstance { get; } = new FirebaseDatabase();

        public DatabaseReference RootReference
        {
            get { return new DatabaseReference(""); }
        }

        public DatabaseReference GetReference(string path)
        {
            return new DatabaseReference(path);
        }
    }
}
