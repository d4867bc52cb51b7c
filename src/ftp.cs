using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

/// <summary>
/// Small FTP client: list a remote folder, create a folder, upload a file.
/// Paths are taken relative to the host address (a leading "/" starts from the server's root).
/// Errors are written to the log and do not stop the game.
/// </summary>
public class ftp {

    string host;
    string user;
    string pass;

    public ftp(string hostIP, string userName, string password) {
        host = hostIP;
        user = userName;
        pass = password;
    }

    FtpWebRequest Request(string path, string method) {
        FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(new Uri(new Uri(host), path));
        ftpRequest.Credentials = new NetworkCredential(user, pass);
        ftpRequest.UseBinary = true;
        ftpRequest.UsePassive = true;
        ftpRequest.KeepAlive = false;
        ftpRequest.Method = method;
        return ftpRequest;
    }

    /* List the names in a remote folder; empty when it cannot be read */
    public string[] directoryListSimple(string directory) {
        List<string> names = new List<string>();
        try {
            using (FtpWebResponse ftpResponse = (FtpWebResponse)Request(directory, WebRequestMethods.Ftp.ListDirectory).GetResponse())
            using (StreamReader ftpReader = new StreamReader(ftpResponse.GetResponseStream())) {
                string line;
                while ((line = ftpReader.ReadLine()) != null) {
                    // Some servers answer the full path; keep the last part only.
                    names.Add(line.Substring(line.LastIndexOf('/') + 1));
                }
            }
        }
        catch (Exception ex) { UnityEngine.Debug.Log("ftp list " + directory + ": " + ex.Message); }
        return names.ToArray();
    }

    public void createDirectory(string newDirectory) {
        try {
            Request(newDirectory, WebRequestMethods.Ftp.MakeDirectory).GetResponse().Close();
        }
        catch (Exception ex) { UnityEngine.Debug.Log("ftp mkdir " + newDirectory + ": " + ex.Message); }
    }

    public void upload(string remoteFile, string localFile) {
        try {
            FtpWebRequest ftpRequest = Request(remoteFile, WebRequestMethods.Ftp.UploadFile);
            using (Stream ftpStream = ftpRequest.GetRequestStream())
            using (FileStream localFileStream = File.OpenRead(localFile)) {
                localFileStream.CopyTo(ftpStream);
            }
            ftpRequest.GetResponse().Close();
        }
        catch (Exception ex) { UnityEngine.Debug.Log("ftp upload " + remoteFile + ": " + ex.Message); }
    }
}
