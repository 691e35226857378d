/*
 * Holds one alarm's settings: a name, four lists of conditions, the alert kinds, the highlight
 * colour, the full-row flag and a sound file. Whether a change between old and new data fires the
 * alarm is decided by a condition delegate that subclasses supply, and EvaluateAlarm passes the
 * call through to it. PlaySound plays the configured file only when the SOUND flag is set. Store
 * writes the settings into a flat ArrayList as tag/value pairs, opened by the runtime type name
 * and closed by an ENDLIST tag. Restore reads them back in whatever order the tags appear, so both
 * methods must agree on each tag and its value type.
 */
namespace DashBoard {
          using BasicListManagementLibrary;
          using System.Collections;
          using System.Collections.Generic;
          using System.Linq;
          using System.Reflection;
          using System.Drawing;
          using System.Drawing.Drawing2D;
          using System.Windows.Forms;
          using System.Media;
          using DashBoard.Properties;
          using ObraRo;
          public abstract class AlarmBase<T> : BasicListManagementObject {
              /// <summary>
              /// Restore dispatches on the integer value of each tag, so renumbering an existing
              /// member would send values in previously stored lists to the wrong fields.
              /// </summary>
              private enum StoreEnumerations { BASICLISTMANAGEMENTOBJECT, ALARMNAME, ANDCONDITIONS, ORCONDITIONS, ALERTS, HIGHLIGHTCOLOR, FULLROWHIGHLIGHT, SOUNDFILE, APPLYTOANDCONDITIONS, APPLYTOORCONDITIONS, ENDLIST = 1000 }

              /// <summary>
              /// Values combine bitwise; for example HIGHLIGHT | SOUND is 0x12, and PlaySound finds
              /// the SOUND bit by masking with 0x10.
              /// </summary>
              [System.Flags]
              public enum AlertType { NONE=0, SYSTEMTRAY=0x1, HIGHLIGHT=0x2, OUTLOOK_LIKE=0x4, OUTLOOK_LIKE_SEMIPERMANENT=0x8, SOUND=0x10 }        
              /// <summary>
              /// The delegate gets the alarm itself plus both data tables and values, and can
              /// report through changedProperties which properties it saw change.
              /// </summary>
              public delegate bool ConditionDeleg(AlarmBase<T> alarm, Hashtable oldData, Hashtable newData, T oldValue, T newValue, ref List<PropertyInfo> changedProperties);
              public string AlarmName = string.Empty;
              /// <summary>
              /// While this is null, EvaluateAlarm always returns false; it is protected, so only
              /// subclasses or the copy constructor set it.
              /// </summary>
              protected ConditionDeleg Condition = null;
              public List<AlarmCondition> AndConditions = new List<AlarmCondition>();
              public List<AlarmCondition> OrConditions = new List<AlarmCondition>();
              public List<AlarmCondition> ApplyToAndConditions = new List<AlarmCondition>();
              public List<AlarmCondition> ApplyToOrConditions = new List<AlarmCondition>();
              public AlertType Alert = AlertType.HIGHLIGHT;
              /// <summary>
              /// Both defaults are read from application settings each time an alarm is
              /// constructed.
              /// </summary>
              public Color HighlightColor = Settings.Default.AlarmHighlightColorDefault;
              public bool FullRowHighlight = Settings.Default.TaskFullRowHighlightDefault;
              public string SoundFile = string.Empty;
              /// <summary>
              /// Created on the first successful play and reused afterwards.
              /// </summary>
              protected SoundPlayer player = null;

              public AlarmBase() { }
              /// <summary>
              /// The condition lists are new lists that hold the same AlarmCondition objects as the
              /// source, so editing a condition affects both alarms. The player is not copied, and
              /// a null source leaves every default in place.
              /// </summary>
              public AlarmBase(AlarmBase <T> AB) {
                  if (AB != null) {
                      this.AlarmName = (string)AB.AlarmName.Clone();
                      this.Condition = AB.Condition;
                      this.AndConditions = new List<AlarmCondition>(AB.AndConditions);
                      this.OrConditions = new List<AlarmCondition>(AB.OrConditions);
                      this.ApplyToAndConditions = new List<AlarmCondition>(AB.ApplyToAndConditions);
                      this.ApplyToOrConditions = new List<AlarmCondition>(AB.ApplyToOrConditions);
                      this.Alert = AB.Alert;
                      this.HighlightColor = AB.HighlightColor;
                      this.FullRowHighlight = AB.FullRowHighlight;
                      this.SoundFile = (string)AB.SoundFile.Clone();
                  }
              }

              /// <summary>
              /// The caller's list is replaced by a new empty one before the delegate runs, so
              /// results from an earlier call never carry over. With no delegate, the caller's list
              /// is left untouched and the result is false.
              /// </summary>
              public virtual bool EvaluateAlarm(Hashtable oldData, Hashtable newData, T oldValue, T newValue, ref List<PropertyInfo> changedProperties) {
                  if (this.Condition != null) {
                      changedProperties = new List<PropertyInfo>();
                      return this.Condition(this, oldData, newData, oldValue, newValue, ref changedProperties);
                  }
                  return false;
              }

              public void PlaySound() {
                  // Only with the SOUND alert set. An empty or missing path is skipped.
                  if ((this.Alert & AlertType.SOUND) == AlertType.SOUND && this.SoundFile != null && this.SoundFile.Length > 0) {
                      // A missing file is skipped without logging; only failures while loading or
                      // playing reach the catch block and are logged instead of thrown.
                      if (System.IO.File.Exists(this.SoundFile)) {
                          try {
                              if (this.player == null) {
                                  this.player = new SoundPlayer(this.SoundFile);
                              } else {
                                  // Stopping first cuts off a sound that is still playing before
                                  // the player is pointed at the current file.
                                  this.player.Stop();
                                  this.player.SoundLocation = this.SoundFile;
                              }
                              this.player.Play();
                          } catch (System.Exception ex) {
                              Logging.Log(ex);
                          }
                      }
                  }
              }

              #region Stores and Restores
              /// <summary>
              /// The layout is the type name, then a tag followed by its value for each scalar,
              /// then each condition list, then the base object's data, then ENDLIST. For example,
              /// an alarm named "A" with HIGHLIGHT and SOUND begins [typeName, ALARMNAME, "A",
              /// ALERTS, 18, ...].
              /// </summary>
              public override void Store(ArrayList AL) {
                  AL.Add(this.GetType().ToString());
                  AL.Add(StoreEnumerations.ALARMNAME);
                  AL.Add(this.AlarmName);
                  AL.Add(StoreEnumerations.ALERTS);
                  AL.Add((int)this.Alert);
                  AL.Add(StoreEnumerations.HIGHLIGHTCOLOR);
                  AL.Add(this.HighlightColor.ToArgb());
                  AL.Add(StoreEnumerations.FULLROWHIGHLIGHT);
                  AL.Add(this.FullRowHighlight);
                  AL.Add(StoreEnumerations.SOUNDFILE);
                  AL.Add(this.SoundFile);

                  // Each list is written as its tag, its count, and then each condition's own
                  // entries. A null list writes nothing, and Restore then keeps whatever list the
                  // object already has.
                  if (AndConditions != null) {
                      AL.Add(StoreEnumerations.ANDCONDITIONS);
                      AL.Add(AndConditions.Count);
                      for (int i = 0; i < AndConditions.Count; i++) {
                          AndConditions[i].Store(AL);
                      }
                  }
                  if (OrConditions != null) {
                      AL.Add(StoreEnumerations.ORCONDITIONS);
                      AL.Add(OrConditions.Count);
                      for (int i = 0; i < OrConditions.Count; i++) {
                          OrConditions[i].Store(AL);
                      }
                  }
                  if (ApplyToAndConditions != null) {
                      AL.Add(StoreEnumerations.APPLYTOANDCONDITIONS);
                      AL.Add(ApplyToAndConditions.Count);
                      for (int i = 0; i < ApplyToAndConditions.Count; i++) {
                          ApplyToAndConditions[i].Store(AL);
                      }
                  }
                  if (ApplyToOrConditions != null) {
                      AL.Add(StoreEnumerations.APPLYTOORCONDITIONS);
                      AL.Add(ApplyToOrConditions.Count);
                      for (int i = 0; i < ApplyToOrConditions.Count; i++) {
                          ApplyToOrConditions[i].Store(AL);
                      }
                  }

                  // The base object's entries go last, under their own tag, so Restore hands that
                  // stretch to base.Restore.
                  AL.Add(StoreEnumerations.BASICLISTMANAGEMENTOBJECT);
                  base.Store(AL);

                  AL.Add(StoreEnumerations.ENDLIST);
              }

              /// <summary>
              /// Returns the index just past ENDLIST. If the entry at index does not name this
              /// exact runtime type, nothing is read and index is returned unchanged.
              /// </summary>
              public override int Restore(ArrayList AL, int index) {
                  int amt = index;
                  if (AL[amt++].ToString() == this.GetType().ToString()) {
                      while (true) {
                          // Each pass reads one tag and then the value or block that belongs to
                          // it. A tag not listed below consumes only itself.
                          switch ((int)AL[amt++]) {
                              case (int)StoreEnumerations.ALARMNAME:
                                  this.AlarmName = (string)AL[amt++];
                                  break;
                              case (int)StoreEnumerations.ALERTS:
                                  this.Alert = (AlertType)(int)AL[amt++];
                                  break;
                              case (int)StoreEnumerations.HIGHLIGHTCOLOR:
                                  this.HighlightColor = Color.FromArgb((int)AL[amt++]);
                                  break;
                              case (int)StoreEnumerations.FULLROWHIGHLIGHT:
                                  this.FullRowHighlight = (bool)AL[amt++];
                                  break;                                  
                              case (int)StoreEnumerations.SOUNDFILE:
                                  this.SoundFile = (string)AL[amt++];
                                  break;   
                              case (int)StoreEnumerations.ANDCONDITIONS: 
                                  int count = (int)AL[amt++];
                                  // Clearing first means restoring into an existing object
                                  // replaces its list instead of appending to it. Each
                                  // AlarmCondition.Restore returns the index where the next entry
                                  // begins.
                                  this.AndConditions.Clear();
                                  for (int i = 0; i < count; i++) {
                                      AlarmCondition ac = new AlarmCondition();
                                      amt = ac.Restore(AL, amt);
                                      this.AndConditions.Add(ac);
                                  }
                                  break;
                              case (int)StoreEnumerations.ORCONDITIONS:
                                  int count2 = (int)AL[amt++];
                                  // Same pattern as the AND list: clear, then restore count2
                                  // conditions in stored order.
                                  this.OrConditions.Clear();
                                  for (int i = 0; i < count2; i++) {
                                      AlarmCondition ac = new AlarmCondition();
                                      amt = ac.Restore(AL, amt);
                                      this.OrConditions.Add(ac);
                                  }
                                  break;
                              case (int)StoreEnumerations.APPLYTOANDCONDITIONS:
                                  int count3 = (int)AL[amt++];
                                  // Same pattern again, this time for the apply-to AND list.
                                  this.ApplyToAndConditions.Clear();
                                  for (int i = 0; i < count3; i++) {
                                      AlarmCondition ac = new AlarmCondition();
                                      amt = ac.Restore(AL, amt);
                                      this.ApplyToAndConditions.Add(ac);
                                  }
                                  break;
                              case (int)StoreEnumerations.APPLYTOORCONDITIONS:
                                  int count4 = (int)AL[amt++];
                                  // Same pattern again, this time for the apply-to OR list.
                                  this.ApplyToOrConditions.Clear();
                                  for (int i = 0; i < count4; i++) {
                                      AlarmCondition ac = new AlarmCondition();
                                      amt = ac.Restore(AL, amt);
                                      this.ApplyToOrConditions.Add(ac);
                                  }
                                  break;
                              case (int)StoreEnumerations.BASICLISTMANAGEMENTOBJECT:
                                  // The base class reads its own entries and returns the index
                                  // just after them.
                                  amt = base.Restore(AL, amt);
                                  break;
                              case (int)StoreEnumerations.ENDLIST:
                                  // amt already points past the ENDLIST tag, so the caller
                                  // continues from the next entry.
                                  return amt;
                              default:
                                  break;
                          }
                      }
                  }
                  return index;
              }
              #endregion
          }
      }
