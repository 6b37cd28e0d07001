/*
 * Offers the scenario choices for a report and keeps the selected scenario in a shared
 * ScenarioParameter. It listens for usage-unit-change messages. For a power-factor unit the list
 * shrinks to four scenarios and the selection moves onto a remaining one; any other unit restores
 * the full list. SelectedIndex maps list positions to the stored scenario and raises
 * SelectedScenarioChangedEvent only on a real change, while ScenarioListChangedEvent tells
 * listeners whenever the list is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.UI.Reporting.Parameters;
using Sytebex.Data.Model;
using Sytebex.Data.Message;
using static Sytebex.Data.Messages.Event;


namespace Sytebex.UI.Reporting.UI.ViewModel
 {
  public class ScenarioParameterBlockViewModel
   {
    public delegate void SelectedScenarioChanged(ReportScenarioType selectedScenario);
    public delegate void ScenarioListChanged();

    private readonly ScenarioParameter _scenarioParameter;

    public event SelectedScenarioChanged SelectedScenarioChangedEvent;
    public event ScenarioListChanged ScenarioListChangedEvent;

    public ScenarioParameterBlockViewModel(ScenarioParameter scenarioParam)
    {
     // Registers UsageUnitChanged as this instance's handler for usage-unit-change messages.
     ReportParamUsageUnitChanged.Register(this, UsageUnitChanged);
     _scenarioParameter = scenarioParam;
     // A copy of the parameter's list, so removing entries for power factor leaves the parameter's
     // full list intact for later restores.
     SourceList = new List<ReportScenarioType>(_scenarioParameter.ReportScenario.List);
    }

      private void UsageUnitChanged(ReportParamUsageUnitChangedMessage msg)
      {
          // In radio-group mode the list is left alone for any usage unit.
          if (_scenarioParameter.UseRadioGroupControl)
              return;

          // Power-factor usage keeps only Actual, Baseline, Target and PreviousYearPlus.
          if (msg.TouType == TouType.PF)
          {
              // Walks backwards so that RemoveAt never shifts an entry that has not been checked
              // yet.
              for (int I = SourceList.Count - 1; I >= 0; I -= 1)
                  if (SourceList[I] != ReportScenarioType.Actual && SourceList[I] != ReportScenarioType.Baseline
                      && SourceList[I] != ReportScenarioType.Target && SourceList[I] != ReportScenarioType.PreviousYearPlus)
                  {
                      SourceList.RemoveAt(I);
                  }

              // Keeps the current scenario if it survived, otherwise falls back to the first
              // entry, which stores it and may raise SelectedScenarioChangedEvent. An empty list
              // yields -1, which the setter ignores.
              if (SourceList.Count > 0)
              {
                  if (SourceList.Contains(_scenarioParameter.ReportScenario.Value))
                      SelectedIndex = SourceList.IndexOf(_scenarioParameter.ReportScenario.Value);
                  else
                      SelectedIndex = 0;
              }
              else
                  SelectedIndex = -1;

              if (ScenarioListChangedEvent != null)
                  ScenarioListChangedEvent();
          }
          else // full scenario range
          {
              // This branch restores the list but does not touch the stored scenario.
              SourceList.Clear();
              foreach (ReportScenarioType scenarioType in _scenarioParameter.ReportScenario.List)
                  SourceList.Add(scenarioType);

              if (ScenarioListChangedEvent != null)
                  ScenarioListChangedEvent();
          }
      }

      /// <summary>
      /// Performs the same rebuild as the non-power-factor branch, for callers outside the message
      /// flow.
      /// </summary>
      public void RefreshSourceList()
      {
          SourceList.Clear();
          foreach (ReportScenarioType scenarioType in _scenarioParameter.ReportScenario.List)
              SourceList.Add(scenarioType);

          if (ScenarioListChangedEvent != null)
              ScenarioListChangedEvent();
      }

    /// <summary>
    /// The getter returns -1 when the stored scenario is not in the current list; the setter
    /// ignores negative values.
    /// </summary>
    public int SelectedIndex
     {
      get { return SourceList.IndexOf(_scenarioParameter.ReportScenario.Value); }
      set
      {
       if (value >= 0)
       {
        bool valueChanged = _scenarioParameter.ReportScenario.Value != SourceList[value];

        _scenarioParameter.ReportScenario.Value = SourceList[value];

        if (valueChanged && SelectedScenarioChangedEvent != null)
         SelectedScenarioChangedEvent(SourceList[value]);
                    }
                }
            }

      public IList<ReportScenarioType> SourceList { get; set; }

      public bool IsMultipleTargetsEnabled
      {
       get { return _scenarioParameter.IsMultipleTargetsEnabled; }
      }

      public string Target1ShortName
      {
       get { return ShortTitle(_scenarioParameter.Target1Name); }
      }

      public string Target2ShortName
      {
       get { return ShortTitle(_scenarioParameter.Target2Name); }
      }

      public string Target1Name
      {
       get { return _scenarioParameter.Target1Name; }
      }

      public string Target2Name
      {
       get { return _scenarioParameter.Target2Name; }
      }

      /// <summary>
      /// Shortens only titles longer than ten characters that contain a space, cutting them to
      /// their first word after leading spaces are trimmed. "  Energy Reduction Plan" gives
      /// "Energy", while "Target 1" stays whole. A null or blank title gives an empty string.
      /// </summary>
      private string ShortTitle(string title)
      {
       if (string.IsNullOrWhiteSpace(title))
        return string.Empty;

       title = title.TrimStart();
       int pos = title.IndexOf(' ');

       if (title.Length > 10 && pos >= 0)
        return title.Substring(0, pos);

       return title;
      }
   }
 }
