/*
 * Runs property assignments and method calls on a WinForms control from any thread, and takes
 * Monitor locks with a timeout. The two ThreadSafe methods re-enter themselves on the UI thread
 * through BaseForm.Invoke when the control needs it. They then find the member by name with
 * reflection and skip silently when it is missing or fails. Safe tries to enter each padlock, runs
 * the action only when every one was taken, and its Dispose exits those it holds.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

namespace DalvoVel
{
   public class SSThreading
    {
        #region Threading


       /// <summary>
       /// These signatures mirror the two public methods, so each can be wrapped and handed to
       /// Form.Invoke.
       /// </summary>
       private delegate void ThreadSafeControlPropertyChangeCallback(Form BaseForm, Control SourceControl, string PropertyName, Object NewValue);
       private delegate void ThreadSafeControlMethodChangeCallback(Form BaseForm, Control SourceControl, string PropertyName, Object[] MethodParams);

       public static void ThreadSafeControlPropertyChange(Form BaseForm, Control SourceControl, string PropertyName, Object NewValue)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (SourceControl.InvokeRequired)
            {
                // Form.Invoke blocks until the UI thread has run the call; there InvokeRequired is
                // false and the else branch does the work.
                ThreadSafeControlPropertyChangeCallback ThRef = new ThreadSafeControlPropertyChangeCallback(SSThreading.ThreadSafeControlPropertyChange);
                BaseForm.Invoke(ThRef, new Object[] { BaseForm, SourceControl, PropertyName, NewValue });
            }
            else
            {
                try
                {
                    if (SourceControl == null)
                        return;
                    Type ControlType = SourceControl.GetType();
                    PropertyInfo PI = ControlType.GetProperty(PropertyName);
                    if (PI == null)
                        return;
                    Type PIType = PI.PropertyType;
                    // No conversion is done: the value is set only if it is null or already of the
                    // property's type. Passing int 5 for a string Text property therefore changes
                    // nothing. Setter exceptions are swallowed.
                    if (NewValue == null || PIType.IsInstanceOfType(NewValue))
                        SourceControl.GetType().GetProperty(PropertyName).SetValue(SourceControl, NewValue, null);
                }
                catch (Exception E)
                { }
            }
        }

       public static void ThreadSafeControlMethodCall(Form BaseForm, Control SourceControl, string MethodName, Object[] ParamValues)
       {
           // InvokeRequired required compares the thread ID of the
           // calling thread to the thread ID of the creating thread.
           // If these threads are different, it returns true.
           if (SourceControl.InvokeRequired)
           {
               ThreadSafeControlMethodChangeCallback ThRef = new ThreadSafeControlMethodChangeCallback(SSThreading.ThreadSafeControlMethodCall);
               BaseForm.Invoke(ThRef, new Object[] { BaseForm, SourceControl, MethodName, ParamValues });
           }
           else
           {
               try
               {
                   if (SourceControl == null)
                       return;
                   Type ControlType = SourceControl.GetType();
                   Type[] ParamType;
                   // Parameter types come from the runtime types of the values, so a null value
                   // ends the call quietly through the catch. An empty or null list selects the
                   // parameterless public overload.
                   if (ParamValues != null && ParamValues.Length > 0)
                   {
                       ParamType = new Type[ParamValues.Length];
                       for (int i = 0; i < ParamValues.Length; i++)
                           ParamType[i] = ParamValues[i].GetType();
                   }
                   else
                       ParamType = Type.EmptyTypes;

                   MethodInfo MI = ControlType.GetMethod(MethodName, ParamType);
                   if (MI == null)
                       return;
                   MI.Invoke(SourceControl, ParamValues);
               }
               catch (Exception E)
               { }
           }
       }

       #region Old Thread Locking class
       public class Safe : IDisposable
       {
           private readonly object[] _padlocks;
           private readonly Boolean[] _securedFlags;

           private Safe(object padlock, int milliSecondTimeout)
           {
               _padlocks = new[] { padlock };
               _securedFlags = new[] { System.Threading.Monitor.TryEnter(padlock, milliSecondTimeout) };
           }

           private Safe(object[] padlocks, int milliSecondTimeout)
           {
               _padlocks = padlocks;
               _securedFlags = new bool[_padlocks.Length];
               // Each padlock is tried in turn with the full timeout, so the total wait can reach
               // count × timeout. Some padlocks may be held while others were missed.
               for (var i = 0; i < _padlocks.Length; i++)
               {
                   _securedFlags[i] = System.Threading.Monitor.TryEnter(padlocks[i], milliSecondTimeout);
               }
           }

           public Boolean Secured
           {
               // All over the flags is true only when every padlock was taken, and also true for
               // an empty padlock array.
               get { return _securedFlags.All(s => s); }
           }

           public static void Lock(object[] padlocks, int millisecondTimeout, Action codeToRun)
           {
               // The using block exits the taken locks even when codeToRun throws or the timeout
               // exception is raised. It does so on the same thread that entered them, as
               // Monitor.Exit requires.
               using (var padlock = new Safe(padlocks, millisecondTimeout))
               {
                   if (padlock.Secured)
                   {
                       codeToRun();
                   }
                   else
                   {
                       throw new TimeoutException(string.Format("Safe.Lock wasn't able to acquire a lock in {0}ms", millisecondTimeout));
                   }
               }
           }

           public static void Lock(object padlock, int millisecondTimeout, Action codeToRun)
           {
               using (var safephore = new Safe(padlock, millisecondTimeout))
               {
                   if (safephore.Secured)
                   {
                       codeToRun();
                   }
                   else
                   {
                       throw new TimeoutException(string.Format("Safe.Lock wasn't able to acquire a lock in {0}ms", millisecondTimeout));
                   }
               }
           }

           public void Dispose()
           {
               // Only locks this instance entered are exited, and each flag is cleared so a second
               // Dispose exits nothing.
               for (var i = 0; i < _securedFlags.Length; i++)
               {
                   if (_securedFlags[i])
                   {
                       System.Threading.Monitor.Exit(_padlocks[i]);
                       _securedFlags[i] = false;
                   }
               }
           }
       }
       #endregion
    #endregion
   }
}
