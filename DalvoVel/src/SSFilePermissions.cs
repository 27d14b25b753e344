/*
 * Reads and edits the access control list of one file for named Windows accounts. PermissionInfo
 * keeps the file's FileSecurity in obFs; every Can* check scans that in-memory copy, and every
 * Set* call changes it and then writes the whole descriptor back to the file with
 * File.SetAccessControl. The rules are read when a constructor succeeds, and again whenever one
 * path part changes while the other is set, so obFs follows the file last named. IsUsernameValid
 * separately tests whether an account name resolves to a SID.
 */
using System;
using System.Security.AccessControl;
using System.IO;
using System.Security.Principal;

namespace DalvoVel
{
    public static class SSFilePermissions
    {
        /// <summary>
        /// Any failure to build or translate the account, such as an unknown or malformed name,
        /// returns false; the translated SID is discarded.
        /// </summary>
        public static bool IsUsernameValid(string UserName)
        {
            try
            {
                NTAccount Acc = new NTAccount(UserName);
                SecurityIdentifier Test = (SecurityIdentifier)Acc.Translate(typeof(SecurityIdentifier));
                return true;
            }
            catch
            {
                return false;
            }
        }
	    public class PermissionInfo
	    {
		    /// <summary>
		    /// Stays null until a file has been read, so Can* and Set* calls before that throw;
		    /// changes are made here first and then written to disk.
		    /// </summary>
		    public FileSecurity obFs;
		    private String filePath = "";
		    public String FilePath
		    {
			    get
			    {
				    return this.filePath;
			    }
			    // The value is stored before it is checked, so a path under 3 characters stays
			    // stored when the exception is thrown. A trailing backslash is added so FilePath +
			    // FileName forms a full path, e.g. "C:\data" becomes "C:\data\". Rules are re-read
			    // only if FileName is already set.
			    set
			    {
					filePath=value;
					if (filePath.Length < 3)
						throw new FileNotFoundException("No Filepath found", filePath);
					if (filePath.Substring(value.Length-1,1)!=@"\")
						filePath += @"\";
					if (FileName.Length > 0)
						this.ReadPermissionRules();
				}
		    }
		    
		    private String fileName = "";
		    public String FileName
		    {
			    get
			    {
				    return this.fileName;
			    }
			    // Re-reads only when FilePath is longer than 3 characters, so for a drive root
			    // such as "C:\" (exactly 3) it does not; both constructors call
			    // ReadPermissionRules themselves afterwards.
			    set
			    {
					fileName = value;
					if (FilePath.Length > 3)
						this.ReadPermissionRules();
			    }
		    }

		    /// <summary>
		    /// When SSString.SplitPathFileName reports failure, nothing is set and obFs stays null.
		    /// On success the FileName setter reads the rules, and the explicit call reads them
		    /// again.
		    /// </summary>
		    public PermissionInfo(string TheFilePathAndName)
		    {
                string FilePath;
                string FileName;
                if (SSString.SplitPathFileName(TheFilePathAndName, out FilePath, out FileName))
                {
                    this.FilePath = FilePath;
                    this.FileName = FileName;
                    this.ReadPermissionRules();
                }
		    }

            public PermissionInfo(string TheFilePath, string TheFileName)
            {
                this.FilePath = TheFilePath;
                this.FileName = TheFileName;
                this.ReadPermissionRules();
            }
		    /// <summary>
		    /// A missing file makes the constructors and setters throw FileNotFoundException
		    /// carrying the combined path.
		    /// </summary>
		    private void ReadPermissionRules()
		    {
			    if(File.Exists(this.FilePath + this.FileName))
				    this.obFs = new FileSecurity(FilePath + FileName, AccessControlSections.All);
			    else
				    throw new FileNotFoundException("File not found", FilePath + FileName);
		    }
            /// <summary>
            /// IsAllowed and IsDenied look at the same first matching rule, so this is true exactly
            /// when that rule is an Allow rule; with no rule for the account both are false, and so
            /// is this.
            /// </summary>
            public bool CanRead(string UserName)
            {
                return IsAllowed(FilePath + FileName, UserName, FileSystemRights.Read) && !IsDenied(FilePath + FileName, UserName, FileSystemRights.Read);
            }
            /// <summary>
            /// Adds the requested rule type, then removes the opposite type. The return value is
            /// only the removal's result, which is false when no opposing rule was confirmed. Each
            /// step writes the ACL to the file.
            /// </summary>
            public bool SetRead(string UserName, bool Allow)
            {
                if(Allow)
                {
                    AddPermissionInternal(FilePath + FileName, UserName, FileSystemRights.Read, AccessControlType.Allow);
                    return RemovePermissionInternal(FilePath + FileName, UserName, FileSystemRights.Read, AccessControlType.Deny);
                }
                else
                {
                    AddPermissionInternal(FilePath + FileName, UserName, FileSystemRights.Read, AccessControlType.Deny);
                    return RemovePermissionInternal(FilePath + FileName, UserName, FileSystemRights.Read, AccessControlType.Allow);
                }
            }
            public bool CanWrite(string UserName)
            {
                return IsAllowed(FilePath + FileName, UserName, FileSystemRights.Write) && !IsDenied(FilePath + FileName, UserName, FileSystemRights.Write);
            }
            /// <summary>
            /// Only adds a rule; unlike SetRead, an existing rule of the opposite type stays on the
            /// file.
            /// </summary>
            public void SetWrite(string UserName, bool Allow)
            {
                AddPermissionInternal(FilePath + FileName, UserName, FileSystemRights.Write, Allow ? AccessControlType.Allow : AccessControlType.Deny);
            }
            public bool CanExecute(string UserName)
            {
                return IsAllowed(FilePath + FileName, UserName, FileSystemRights.ExecuteFile) && !IsDenied(FilePath + FileName, UserName, FileSystemRights.ExecuteFile);
            }
            public void SetExecute(string UserName, bool Allow)
            {
                AddPermissionInternal(FilePath + FileName, UserName, FileSystemRights.ExecuteFile, Allow ? AccessControlType.Allow : AccessControlType.Deny);
            }
            public bool CanModify(string UserName)
            {
                return IsAllowed(FilePath + FileName, UserName, FileSystemRights.Modify) && !IsDenied(FilePath + FileName, UserName, FileSystemRights.Modify);
            }
            public void SetModify(string UserName, bool Allow)
            {
                AddPermissionInternal(FilePath + FileName, UserName, FileSystemRights.Modify, Allow ? AccessControlType.Allow : AccessControlType.Deny);
            }
            


		    public bool IsRightInherited(string FileName, string UserName)
		    {
			    AuthorizationRuleCollection arc = null;
			    Type tNTAccount = Type.GetType("System.Security.Principal.NTAccount");
			    arc = this.obFs.GetAccessRules(true, true, tNTAccount);
			    foreach (AccessRule ar in arc)
			    {
				    if (ar.IdentityReference.ToString().ToLower() == UserName.ToLower())
					    return ar.IsInherited; 
			    }
			    return false;
		    }

		    /// <summary>
		    /// Checks if the file allows the rights
		    /// </summary>
		    /// <param name="FileName"></param>
		    /// <param name="UserName"></param>
		    /// <param name="FSR"></param>
		    /// <returns></returns>
		    private bool IsAllowed(string FileName, string UserName, FileSystemRights FSR)
		    {
			    return this.HasPermissionInternal(FileName, UserName, FSR, System.Security.AccessControl.AccessControlType.Allow);            
		    }

		    /// <summary>
		    /// Checks if the file denies the rights
		    /// </summary>
		    /// <param name="FileName"></param>
		    /// <param name="UserName"></param>
		    /// <param name="FSR"></param>
		    /// <returns></returns>
		    private bool IsDenied(string FileName, string UserName, FileSystemRights FSR)
		    {
		        return this.HasPermissionInternal(FileName, UserName, FSR, System.Security.AccessControl.AccessControlType.Deny);
		    }
            /// <summary>
            /// Both inherited and explicit rules are scanned in the order GetAccessRules returns
            /// them. The first rule for the account whose rights contain every bit of FSR decides,
            /// and the result is whether its type equals ACT. A rule granting Modify also matches
            /// Read, since Modify includes the Read bits.
            /// </summary>
            private bool HasPermissionInternal(string FileName, string UserName, FileSystemRights FSR, AccessControlType ACT)
		    {
			    AuthorizationRuleCollection arc = null;
                Type tNTAccount;
			    try
			    {
				    tNTAccount = Type.GetType("System.Security.Principal.NTAccount");
				    arc = this.obFs.GetAccessRules(true, true, tNTAccount);
			    }
			    catch (Exception ex)
			    {
				    throw (new Exception("Filename error 1", ex));
			    }

			    try
			    {
				    if (arc != null)
				    {
					    foreach (AuthorizationRule rule in arc)
					    {
						    AccessRule ar = (AccessRule)rule;
						    FileSystemAccessRule fsar = (FileSystemAccessRule)rule;
						    if (rule.IdentityReference.ToString().ToLower() == UserName.ToLower() && (fsar.FileSystemRights & FSR) == FSR)
						    {
							    if (fsar.AccessControlType.Equals(ACT))
								    return true;
							    else
								    return false;
						    }
					    }
					    return false;
				    }
				    return false;
			    }
			    catch
			    {
				    return false;
			    }
		    }
		    /// <summary>
		    /// The name is resolved first, so an unknown account fails with "Username error" before
		    /// obFs changes. obFs is modified before the write, so if SetAccessControl fails, the
		    /// in-memory copy keeps the new rule.
		    /// </summary>
		    private void AddPermissionInternal(string FileName, string UserName, FileSystemRights FSR, AccessControlType ACT)
		    {
			    NTAccount ntAcc;
			    FileSystemAccessRule fsAccessRule;
			    try
			    {
				    ntAcc = new NTAccount(UserName);
				    SecurityIdentifier secAcc = (SecurityIdentifier)ntAcc.Translate(typeof(SecurityIdentifier));
			    }
			    catch(Exception ex)
			    {
				    throw(new Exception("Username error", ex));
			    }
			    try
			    {
				    fsAccessRule = new FileSystemAccessRule(ntAcc, FSR, ACT);
				    this.obFs.AddAccessRule(fsAccessRule);
				    File.SetAccessControl(FileName, this.obFs);
			    }
			    catch(Exception ex)
			    {
				    throw(new Exception("Filename error 2", ex));
			    }
		    }

		    /// <summary>
		    /// Removes a rule
		    /// </summary>
		    /// <param name="FileName"></param>
		    /// <param name="UserName"></param>
		    /// <param name="FSR"></param>
		    /// <param name="ACT"></param>
		    private bool RemovePermissionInternal(string FileName, string UserName, FileSystemRights FSR, AccessControlType ACT)
		    {
			    // Removes only when IsAllowed or IsDenied confirms from obFs that the first
			    // matching rule has type ACT; otherwise nothing is written and false is returned.
			    // bRet is RemoveAccessRule's result.
			    bool bRet = false;
			    NTAccount ntAcc;
			    FileSystemAccessRule fsAccessRule;

			    try
			    {
				    ntAcc = new NTAccount(UserName);
				    SecurityIdentifier secAcc = (SecurityIdentifier)ntAcc.Translate(typeof(SecurityIdentifier));
			    }
			    catch(Exception ex) { throw (new Exception("Username error", ex)); }
			    if (ACT.Equals(System.Security.AccessControl.AccessControlType.Allow) && this.IsAllowed(FileName, UserName, FSR))
			    {
				    try
				    {
					    fsAccessRule = new FileSystemAccessRule(ntAcc, FSR, ACT);
					     bRet= this.obFs.RemoveAccessRule(fsAccessRule);
					     File.SetAccessControl(FileName, this.obFs);
                         return bRet;
				    }
				    catch(Exception ex) { throw (new Exception("Filename error 2", ex)); }
			    }
			    else if (ACT.Equals(System.Security.AccessControl.AccessControlType.Deny) && this.IsDenied(FileName, UserName, FSR))
			    {
				    try
				    {
					    fsAccessRule = new FileSystemAccessRule(ntAcc, FSR, ACT);
					    bRet = this.obFs.RemoveAccessRule(fsAccessRule);
					    File.SetAccessControl(FileName, this.obFs);
					    return bRet;
				    }
				    catch(Exception ex) { throw (new Exception("Filename error 2", ex)); }
			    }
			    return false;
		    }


	    }
    }

}
