using UnityEngine;
using System.IO;
using System;

/// <summary>
/// stockage des données dans le fichier Persistant pour chaque utilisateur
/// Création d'un fichier txt.
/// </summary>
public class MelnoVia : MonoBehaviour {

    StreamWriter file;
    public string[] dataUser;
    StreamReader reader;
    string pathDataUserDivice;
    string _dataTemp;
    string readerTemp;
    int actionMax;
    int randomName;
    public int currentNumberAction;
    string date;
    bool folderAlreadyCreated;
    public string[] simpleDirectoryListing;
    public bool isUploading;
    ftp ftpClient;

    void Awake () {
        Init();
    }
    void Init () {
        isUploading = false;
        actionMax = 500;
        dataUser =  new string [actionMax];
        date = System.DateTime.Now.ToString("yyyy_MM_dd");
        folderAlreadyCreated = false;
        randomName = PlayerPrefs.GetInt("randomName");
        // GetInt returns 0 when the key is missing, and Range(1,10000000) excludes its upper bound
        // and never gives 0, so the id is drawn only once.
        if(randomName == 0)
            {
                randomName = UnityEngine.Random.Range(1,10000000);
                PlayerPrefs.SetInt("randomName",randomName);
            }
            pathDataUserDivice = Application.persistentDataPath.ToString();
            // The server address and login are settings (GAME_FTP, GAME_FTP_USER, GAME_FTP_PASSWORD).
            ftpClient = new ftp(Environment.GetEnvironmentVariable("GAME_FTP"), Environment.GetEnvironmentVariable("GAME_FTP_USER"), Environment.GetEnvironmentVariable("GAME_FTP_PASSWORD"));
            //CreateDataFoldersOnFTPserver
            simpleDirectoryListing = ftpClient.directoryListSimple("/analytics_users");

            for (int i = 0; i < simpleDirectoryListing.Length; i++)
            {
                // Today's remote folder is created only when no listing entry equals the
                // yyyy_MM_dd date string.
                if(simpleDirectoryListing[i]== date){
                    folderAlreadyCreated = true;

                }
            }
            if(!folderAlreadyCreated){ftpClient.createDirectory(date);}

        // A new file is seeded with the lines "0" to "499", one per action slot.
        if(!File.Exists(pathDataUserDivice + "/user" + randomName.ToString() + ".csv")){
            file = File.CreateText(pathDataUserDivice + "/user" + randomName.ToString() + ".csv");
            for (int i = 0; i < actionMax; i++)
            {
                file.WriteLine(i.ToString());
            }
            file.Close();
        }

        try{
            reader = new StreamReader(pathDataUserDivice + "/user" + randomName.ToString() + ".csv");

            for (int i = 0; i < actionMax; i++)
            {

                // Each load appends ";-" to every line, so "0" becomes "0;-" and then "0;-;-";
                // lines past the end of the file come back null and become ";-".
                dataUser[i] = reader.ReadLine()+";-";

            }
            reader.Close();

        }catch{}

        //this instruction is not in upper try because we need to clear datafile if the first read is unsuccefull.
        try{
            file = File.CreateText(pathDataUserDivice + "/user" + randomName.ToString() + ".csv");
            for (int i = 0; i < actionMax; i++)
            {
                file.WriteLine(dataUser[i]);
            }
            file.Close();
        }catch{}

	}
     // Update is called once per frame
     void Update () {
     }

     public void UpdateDataOnServer()
     {
         // The upload runs in another thread; isUploading stays true until it is done.
         if(!isUploading){
             isUploading = true;
             new System.Threading.Thread(UpdateDataOnServerI).Start();
         }
     }
     void UpdateDataOnServerI()
     {

             Debug.Log("UpdateDataOnServerI");
             try{
                 // The local file is rewritten from dataUser first, so the upload under the date
                 // folder carries the current actions.
                 file = File.CreateText(pathDataUserDivice + "/user" + randomName.ToString() + ".csv");
                 for (int i = 0; i < actionMax; i++)
                 {
                     file.WriteLine(dataUser[i]);
                 }
                 file.Close();

                 ftpClient.upload(date+"/user" + randomName.ToString() +  ".csv" ,Application.persistentDataPath.ToString()+ "/user"+ randomName.ToString() +".csv");

             }catch{}
             isUploading = false;
     }
     // Each line is one action slot and each load adds a column: the action takes the "-" of this
     // load's column on the current line.
     public void AddAction(string actionName)
     {
         if(currentNumberAction < actionMax){
             dataUser[currentNumberAction] = dataUser[currentNumberAction].Substring(0, dataUser[currentNumberAction].Length - 1) + actionName;
             currentNumberAction++;
         }
     }

    // Leaves the current line's "-" and goes on to the next line.
    public void JumbOneActionLine()
    {
        currentNumberAction++;
    }

}
