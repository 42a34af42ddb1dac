/*
 * Defines how a simulation model lays out its data. A model has a daily level and, when
 * MultipleLevels is true, an hourly level, and each level groups its members into input,
 * intermediate, output, state, parameter and table arrays. Function and state members cache one
 * value per step in arrays where NaN means "not yet computed", and they fill a step through
 * Calculate the first time it is read. ClearData runs whenever SimulationLength is set: it resizes
 * those arrays, links members back to the model, and drops cached table data. MemberEnumerator
 * then walks a member's steps, and each read goes through the member's indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using TableInterface;

namespace ModelBase
{
  /// <summary>
  /// Walks a member's values starting at index 1, because MoveNext increments before it checks.
  /// Index 0, the starting-value slot, is never yielded. With SimulationLength 10, a daily member
  /// yields indices 1 to 10 and an hourly member yields 1 to 160. Reading Current before the first
  /// MoveNext reads index 0.
  /// </summary>
  public class MemberEnumerator : IEnumerator<double>
  {
    private readonly MemberInfoBase member;
    private int curDay;

    public MemberEnumerator(MemberInfoBase member)
    {
      this.member = member;
      this.curDay = 0;
    }

    public void Dispose()
    {
    }

    public bool MoveNext()
    {
      ++this.curDay;
      // Hourly arrays are sized (SimulationLength + 1) * 16 by ClearData. For SimulationLength 10
      // that is 176 slots, while the enumeration stops at 160.
      if (this.member.IsHourly)
        return this.curDay <= this.member.model.SimulationLength * 16;
      else
        return this.curDay <= this.member.model.SimulationLength;
    }

    public void Reset()
    {
      this.curDay = 0;
    }

    public double Current
    {
      get
      {
        // Goes through the member's indexer, so enumerating can trigger Calculate for steps that
        // have not been computed yet.
        return this.member[this.curDay];
      }
    }

    object IEnumerator.Current
    {
      get
      {
        return this.Current;
      }
    }
  }

  /// <summary>
  /// The base for every model quantity. It provides a per-step indexer, enumeration over the steps,
  /// an optional formula picture, and a back-reference to the owning model.
  /// </summary>
  public abstract class MemberInfoBase : IEnumerable<double>
  {
    /// <summary>
    /// Assigned by ModelInfo.ClearData, so a member has no model until that has run for its level.
    /// </summary>
    protected internal ModelInfo model;

    protected internal abstract string PictureLocation { get; }

    [Browsable(false)]
    public Image FormulaImage
    {
      get
      {
        // The resource is looked up in the assembly of the concrete subclass, so it must be
        // embedded there. A missing name or resource gives null rather than an exception, and each
        // read builds a new Bitmap.
        if (string.IsNullOrEmpty(this.PictureLocation))
          return null;
        Stream manifestResourceStream = this.GetType().Assembly.GetManifestResourceStream(this.PictureLocation);
        if (manifestResourceStream == null)
          return null;
        else
          return new Bitmap(manifestResourceStream);
      }
    }

    public abstract string Definition { get; }

    public abstract bool IsHourly { get; }

    public bool Watch { get; set; }

    public abstract double this[int day] { get; }

    public IEnumerator<double> GetEnumerator()
    {
      return new MemberEnumerator(this);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return this.GetEnumerator();
    }
  }

  public abstract class TableInfo
  {
    internal double[] data;
    public string Location;

    /// <summary>
    /// Reads the file at Location on the first access and caches the result. A null Location
    /// returns null and caches nothing. ClearData nulls the cache, so the next read loads the file
    /// again, using Location as it is at that moment.
    /// </summary>
    public double[] Data
    {
      get
      {
        if (this.data == null)
        {
          if (this.Location == null)
            return null;
          this.data = Table.ReadFile(new FileInfo(this.Location)).Data;
        }
        return this.data;
      }
    }

    public abstract string Definition { get; }

    public abstract string DefaultFilename { get; }

    public abstract int ID { get; }
  }

  public abstract class ModelInfo : IModelInfo, ICloneable
  {
    protected Daily daily;
    protected Hourly hourly;
    private int length;

    public int SimulationInterval { get; set; }

    /// <summary>
    /// Stored as one more than the visible length because index 0 holds starting values. Setting 10
    /// stores 11 and gives daily arrays with indices 0 to 10. Until the setter runs, length is 0
    /// and this reads -1.
    /// </summary>
    public int SimulationLength
    {
      get
      {
        return this.length - 1;
      }
      set
      {
        this.length = value + 1;
        // Every computed value is thrown away, so changing the length forces a full recomputation
        // on the next reads.
        this.ClearData();
      }
    }

    /// <summary>
    /// Rebuilds every per-step cache and relinks members to this model. Daily must be non-null.
    /// Hourly is touched only when MultipleLevels is true, because its getter returns null
    /// otherwise.
    /// </summary>
    public void ClearData()
    {
      if (this.Daily.Input != null)
      {
        foreach (FunctionInfo functionInfo in this.Daily.Input)
        {
          if (functionInfo != null)
          {
            functionInfo.model = this;
            functionInfo.values = new double[this.length];
            for (int index = 0; index < this.length; ++index)
              functionInfo.values[index] = double.NaN;
          }
        }
      }
      if (this.Daily.State != null)
      {
        foreach (StateInfo stateInfo in this.Daily.State)
        {
          if (stateInfo != null)
          {
            stateInfo.model = this;
            // If the state already had values, its current starting value survives the resize;
            // DefaultValue is used only the first time. A StartingValue of 5 set by the user
            // therefore stays 5 after SimulationLength changes.
            double startingValue = stateInfo.values == null ? stateInfo.DefaultValue : stateInfo.StartingValue;
            stateInfo.values = new double[this.length];
            // Slot 0 is never NaN, so reading day 0 returns the starting value without calling
            // Calculate.
            stateInfo.values[0] = startingValue;
            for (int index = 1; index < this.length; ++index)
              stateInfo.values[index] = double.NaN;
          }
        }
      }
      if (this.Daily.Intermediate != null)
      {
        foreach (FunctionInfo functionInfo in this.Daily.Intermediate)
        {
          if (functionInfo != null)
          {
            functionInfo.model = this;
            functionInfo.values = new double[this.length];
            for (int index = 0; index < this.length; ++index)
              functionInfo.values[index] = double.NaN;
          }
        }
      }
      if (this.Daily.Output != null)
      {
        foreach (FunctionInfo functionInfo in this.Daily.Output)
        {
          if (functionInfo != null)
          {
            functionInfo.model = this;
            functionInfo.values = new double[this.length];
            for (int index = 0; index < this.length; ++index)
              functionInfo.values[index] = double.NaN;
          }
        }
      }
      if (this.Daily.Parameter != null)
      {
        foreach (ParameterInfo parameterInfo in this.Daily.Parameter)
        {
          if (parameterInfo != null)
            parameterInfo.model = this;
        }
      }
      // Dropping the cached array makes TableInfo.Data reread its file on the next access.
      if (this.Daily.Table != null)
      {
        foreach (TableInfo tableInfo in this.Daily.Table)
          tableInfo.data = null;
      }
      // Single-level models stop here and have no hourly arrays.
      if (!this.MultipleLevels)
        return;
      if (this.Hourly.Input != null)
      {
        foreach (FunctionInfo functionInfo in this.Hourly.Input)
        {
          if (functionInfo != null)
          {
            functionInfo.model = this;
            // Hourly arrays hold 16 slots per daily slot. For SimulationLength 10 that is 11 * 16
            // = 176 entries.
            functionInfo.values = new double[this.length * 16];
            for (int index = 0; index < this.length * 16; ++index)
              functionInfo.values[index] = double.NaN;
          }
        }
      }
      if (this.Hourly.State != null)
      {
        foreach (FunctionInfo functionInfo in this.Hourly.State)
        {
          if (functionInfo != null)
          {
            functionInfo.model = this;
            functionInfo.values = new double[this.length * 16];
            for (int index = 0; index < this.length * 16; ++index)
              functionInfo.values[index] = index % 16 == 0 ? 0.0 : double.NaN;
          }
        }
      }
      if (this.Hourly.Intermediate != null)
      {
        foreach (FunctionInfo functionInfo in this.Hourly.Intermediate)
        {
          if (functionInfo != null)
          {
            functionInfo.model = this;
            functionInfo.values = new double[this.length * 16];
            for (int index = 0; index < this.length * 16; ++index)
              functionInfo.values[index] = double.NaN;
          }
        }
      }
      if (this.Hourly.Output != null)
      {
        foreach (FunctionInfo functionInfo in this.Hourly.Output)
        {
          if (functionInfo != null)
          {
            functionInfo.model = this;
            functionInfo.values = new double[this.length * 16];
            for (int index = 0; index < this.length * 16; ++index)
              functionInfo.values[index] = double.NaN;
          }
        }
      }
      if (this.Hourly.Table != null)
      {
        foreach (TableInfo tableInfo in this.Hourly.Table)
          tableInfo.data = null;
      }
      if (this.Hourly.Parameter != null)
      {
        foreach (ParameterInfo parameterInfo in this.Hourly.Parameter)
        {
          if (parameterInfo != null)
            parameterInfo.model = this;
        }
      }
    }

    public abstract override string ToString();

    public abstract Guid Guid { get; }

    public abstract bool MultipleLevels { get; }

    public abstract void Reset();

    /// <summary>
    /// Lists the daily members and then, for multi-level models, the hourly ones, in the order
    /// input, intermediate, output, state, parameter. Tables are not included.
    /// </summary>
    public IEnumerable<MemberInfoBase> AllMembers
    {
      get
      {
        // A category that a level leaves null (as ClearData allows) adds no members.
        IEnumerable<MemberInfoBase> none = Enumerable.Empty<MemberInfoBase>();
        IEnumerable<MemberInfoBase> dailyMembers = (this.Daily.Input ?? none).Concat(this.Daily.Intermediate ?? none).Concat(this.Daily.Output ?? none).Concat(this.Daily.State ?? none).Concat(this.Daily.Parameter ?? none);
        if (!this.MultipleLevels)
          return dailyMembers;
        else
          return dailyMembers.Concat(this.Hourly.Input ?? none).Concat(this.Hourly.Intermediate ?? none).Concat(this.Hourly.Output ?? none).Concat(this.Hourly.State ?? none).Concat(this.Hourly.Parameter ?? none);
      }
    }

    public Daily Daily
    {
      get
      {
        return this.daily;
      }
    }

    /// <summary>
    /// Returns null whenever MultipleLevels is false, even if the hourly field has been set.
    /// </summary>
    public Hourly Hourly
    {
      get
      {
        if (!this.MultipleLevels)
          return null;
        else
          return this.hourly;
      }
    }

    public abstract object Clone();
  }

  /// <summary>
  /// Holds the daily member arrays, which subclasses fill through the protected fields. The getters
  /// hand out the arrays themselves, so changing an element changes the model.
  /// </summary>
  public abstract class Daily : ICloneable
  {
    protected FunctionInfo[] input;
    protected FunctionInfo[] intermediate;
    protected FunctionInfo[] output;
    protected ParameterInfo[] parameter;
    protected StateInfo[] state;
    protected TableInfo[] table;

    public TableInfo[] Table
    {
      get
      {
        return this.table;
      }
    }

    public StateInfo[] State
    {
      get
      {
        return this.state;
      }
    }

    public FunctionInfo[] Input
    {
      get
      {
        return this.input;
      }
    }

    public FunctionInfo[] Intermediate
    {
      get
      {
        return this.intermediate;
      }
    }

    public FunctionInfo[] Output
    {
      get
      {
        return this.output;
      }
    }

    public ParameterInfo[] Parameter
    {
      get
      {
        return this.parameter;
      }
    }

    public abstract object Clone();
  }

  /// <summary>
  /// Same layout as Daily, except that its states are FunctionInfo. That is why ClearData seeds
  /// them with 0.0 instead of a starting value.
  /// </summary>
  public abstract class Hourly : ICloneable
  {
    protected FunctionInfo[] input;
    protected FunctionInfo[] intermediate;
    protected FunctionInfo[] output;
    protected ParameterInfo[] parameter;
    protected FunctionInfo[] state;
    protected TableInfo[] table;

    public TableInfo[] Table
    {
      get
      {
        return this.table;
      }
    }

    public FunctionInfo[] State
    {
      get
      {
        return this.state;
      }
    }

    public FunctionInfo[] Input
    {
      get
      {
        return this.input;
      }
    }

    public FunctionInfo[] Intermediate
    {
      get
      {
        return this.intermediate;
      }
    }

    public FunctionInfo[] Output
    {
      get
      {
        return this.output;
      }
    }

    public ParameterInfo[] Parameter
    {
      get
      {
        return this.parameter;
      }
    }

    public abstract object Clone();
  }

  /// <summary>
  /// A computed member. Its values array is allocated and filled with NaN by ClearData, so reading
  /// before that throws.
  /// </summary>
  [DefaultProperty("Watch")]
  public abstract class FunctionInfo : MemberInfoBase
  {
    protected internal double[] values;

    protected abstract void Calculate(int day);

    public override double this[int day]
    {
      get
      {
        // NaN marks an uncomputed step. The indexer returns values[day] after Calculate, so a
        // result counts only if Calculate writes it there. A step whose real result is NaN is
        // recalculated on every read. Calculate can read other members through their indexers, so
        // values are worked out on demand along their dependencies.
        if (double.IsNaN(this.values[day]))
          this.Calculate(day);
        return this.values[day];
      }
    }
  }

  /// <summary>
  /// Returns the same Value for every step. ClearData only links it to the model; it never copies
  /// DefaultValue into Value.
  /// </summary>
  [DefaultProperty("Watch")]
  public abstract class ParameterInfo : MemberInfoBase
  {
    public double Value { get; set; }

    public override double this[int day]
    {
      get
      {
        return this.Value;
      }
    }

    public abstract double DefaultValue { get; }
  }

  [DefaultProperty("Watch")]
  public abstract class StateInfo : MemberInfoBase
  {
    protected internal double[] values;

    /// <summary>
    /// Reads and writes values[0] directly, so it throws a NullReferenceException until ClearData
    /// has allocated the array.
    /// </summary>
    public double StartingValue
    {
      get
      {
        return this.values[0];
      }
      set
      {
        this.values[0] = value;
      }
    }

    public override double this[int day]
    {
      get
      {
        // Works like the FunctionInfo indexer, except that slot 0 is pre-filled by ClearData and
        // so is never calculated.
        if (double.IsNaN(this.values[day]))
          this.Calculate(day);
        return this.values[day];
      }
    }

    protected abstract void Calculate(int day);

    public abstract double DefaultValue { get; }
  }

  /// <summary>
  /// The contract ModelInfo fulfils, letting callers work with the levels, members, length and data
  /// reset without knowing the concrete model.
  /// </summary>
  public interface IModelInfo : ICloneable
  {
    Guid Guid { get; }

    bool MultipleLevels { get; }

    int SimulationInterval { get; set; }

    int SimulationLength { get; set; }

    Hourly Hourly { get; }

    Daily Daily { get; }

    IEnumerable<MemberInfoBase> AllMembers { get; }

    string ToString();

    void Reset();

    void ClearData();
  }
}
