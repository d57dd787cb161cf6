using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Evlevex;

namespace SmartDeviceGUI.Utils
{
    /// <summary>
    /// class containing the data for the graphing of the events in a graph
    /// </summary>
    public class GSettings : NotifyPropertyChanged
    {
        object syncRoot = new object();

        private TimeSpan t_Offset;
        private TimeSpan t_Duration;
        private Rectangle r;
        /// <summary>
        /// create a settings-object
        /// </summary>
        /// <param name="timeOffset">offset of the graph</param>
        /// <param name="duration">duration of the graph</param>
        /// <param name="area">area allowed to draw the graph in</param>
        public GSettings(TimeSpan timeOffset, TimeSpan duration, Rectangle area)
        {
            t_Offset = timeOffset;
            t_Duration = duration;
            Area = area;
        }

        /// <summary>
        /// create a setting object
        /// </summary>
        /// <param name="timeOffset">offset of the graph</param>
        /// <param name="duration">duration of the graph</param>
        public GSettings(TimeSpan timeOffset, TimeSpan duration)
        {
            t_Offset = timeOffset;
            t_Duration = duration;
        }

        /// <summary>
        /// set and get the area allowed to draw the graph in
        /// </summary>
        public Rectangle Area
        {
            get
            {
                // Every read and write goes through syncRoot, so a rectangle or TimeSpan never
                // reads half updated.
                return safeArea(false, r);
            }
            set
            {
                r = safeArea(true, value);
            }
        }

        /// <summary>
        /// set and get the offset of the graph
        /// </summary>
        public TimeSpan TimeOffset
        {
            get
            {
                return safeOffset(false, TimeSpan.Zero);
            }
            set
            {
                safeOffset(true, value);
            }
        }

        /// <summary>
        /// set and get the duration of the graph
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                return safeDuration(false, TimeSpan.Zero);
            }
            set
            {
                safeDuration(true, value);
            }
        }

        private Rectangle safeArea(bool set, Rectangle newArea)
        {
            bool changed = false;
            Rectangle result;
            lock (syncRoot)
            {
                // PropertyChanged fires only on a real change; setting the same value does not
                // rebuild attached graphs.
                if (set && r != newArea)
                {
                    r = newArea;
                    // The event is raised after the lock is released, so handlers run outside it.
                    changed = true;
                }
                result = r;
            }
            if (changed)
                this.OnPropertyChanged("Area");
            return result;
        }
        private TimeSpan safeOffset(bool set, TimeSpan newOffset)
        {
            bool changed = false;
            TimeSpan result;
            lock (syncRoot)
            {
                if (set && t_Offset != newOffset)
                {
                    t_Offset = newOffset;
                    changed = true;
                }
                result = t_Offset;
            }
            if (changed)
                this.OnPropertyChanged("TimeOffset");
            return result;
        }
        private TimeSpan safeDuration(bool set, TimeSpan newDuration)
        {
            bool changed = false;
            TimeSpan result;
            lock (syncRoot)
            {
                if (set && t_Duration != newDuration)
                {
                    t_Duration = newDuration;
                    changed = true;
                }
                result = t_Duration;
            }
            if (changed)
                this.OnPropertyChanged("Duration");
            return result;
        }
    }


    /// <summary>
    /// eventargs for the graph scaler
    /// </summary>
    public class gsEventArgs : EventArgs
    {
        /// <summary>
        /// name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// create an eventargs object
        /// </summary>
        /// <param name="name">name</param>
        public gsEventArgs(string name)
        {
            this.Name = name;
        }
    }

    /// <summary>
    /// class containing the scaled points in the graph.
    /// each line has three values associated, the x position, min value of all added values
    /// and the max of all added values
    /// </summary>
    public class Line
    {
        /// <summary>
        /// create a line at the x position
        /// </summary>
        /// <param name="x">x value of the line</param>
        /// <param name="y">y value of the value to draw at x</param>
        public Line(int x, int y)
        {
            // A new line starts as a single point with X2 equal to X and min, max and last all at
            // y.
            this.X = this.X2 = x;
            this.MinY = this.MaxY = this.LastY = y;
        }
        /// <summary>
        /// the x value
        /// </summary>
        public int X { get; private set; }

        /// <summary>
        /// min y value of all added values
        /// </summary>
        public int MinY { get; private set; }

        /// <summary>
        /// max y value of all added values
        /// </summary>
        public int MaxY { get; private set; }

        /// <summary>
        /// upper x value, will be the same or higher then X based on
        /// Connect()
        /// </summary>
        public int X2 { get; private set; }

        /// <summary>
        /// the last value added 
        /// </summary>
        public int LastY { get; private set; }

        /// <summary>
        /// add a y value to the line
        /// </summary>
        /// <param name="y">the y value to add</param>
        /// <returns>true if line has changed min/max</returns>
        public bool AddPoint(int y)
        {
            // Non short-circuit OR; both compares are plain reads, so the result is the same as
            // with ||.
            bool newval = this.MinY > y | this.MaxY < y;
            if (this.MinY > y)
                this.MinY = y; // low
            if (this.MaxY < y)
                this.MaxY = y; // high

            this.LastY = y;
            return newval;
        }

        /// <summary>
        /// true if only a single point has been created
        /// </summary>
        public bool SinglePoint { get { return this.MinY == this.MaxY && this.X == this.X2; } }

        /// <summary>
        /// trick the line to actually take the connected to another line 
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void Connect(int x, int y)
        {
            this.X2 = x;
            // MaxY is overwritten without comparison, so after Connect it can be smaller than
            // MinY; the line runs from (X, MinY) to (X2, MaxY).
            this.MaxY = y;
        }
    }

    /// <summary>
    /// Class creating a "graph" used to paint values with x axis being timebased and y
    /// value based on values given
    /// </summary>
    public class GraphScaler
    {
        System.ComponentModel.BindingList<LogicPart.Model.Sample> sampels;
        object sync = new object();

        // maximum value for the axis of the graph
        private double maxValue = 1;
        List<Line> vline;

        double xscale;
        double yscale;

        // event triggered when a value was scaled to the max value of the graph
        public event GraphScalerChangedEventHandler MaxValReached;
        // event triggered when the graph is changed based on a user interactions
        public event GraphScalerChangedEventHandler UpdateGraph;

        int FetchedSampels;

        GSettings gs;
        int yOffset;
        int msTestTime;
        /// <summary>
        /// Get the name of the scaler
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// create a scaler object
        /// </summary>
        /// <param name="s">list of the samples</param>
        /// <param name="g">graph setting</param>
        /// <param name="maxVal">maximum value in the graph</param>
        public GraphScaler(System.ComponentModel.BindingList<LogicPart.Model.Sample> s, GSettings g, Double maxVal)
        {
            this.sampels = s;
            this.maxValue = maxVal;
            this.vline = new List<Line>();
            this.GraphSettings = g;
        }

        /// <summary>
        /// create a scaler object
        /// </summary>
        /// <param name="s">list of the samples</param>
        /// <param name="name">name of the scaler</param>
        /// <param name="g">graph setting</param>
        /// <param name="maxVal">maximum value in the graph</param>
        public GraphScaler(System.ComponentModel.BindingList<LogicPart.Model.Sample> s, string name, GSettings g, Double maxVal)
        {
            this.sampels = s;
            this.Name = name;
            this.maxValue = maxVal;
            this.vline = new List<Line>();
            this.GraphSettings = g;
        }

        int tailIx = -1;

        /// <summary>
        /// Test time in milliseconds; a new time fetches new samples and moves the padding line at
        /// the end.
        /// </summary>
        public void TestTimeUsed(int t)
        {
            lock (sync)
            {
                msTestTime = t;
                FetchSampels();
            }
        }

        /// <summary>
        /// value to add to Y, moving the graph down
        /// </summary>
        public int YOffset
        {
            get { return yOffset; }
            set
            {
                if (yOffset != value)
                {
                    yOffset = value;
                    this.CreateGraph();
                }
            }
        }

        /// <summary>
        /// Set the max value in the graph, values above this value will not
        /// be displayed.
        /// </summary>
        public double MaxValueInGraph
        {
            get { return this.maxValue; }
            set
            {
                if (this.maxValue != value)
                {
                    this.maxValue = value;
                    this.CreateGraph();
                }
            }
        }

        /// <summary>
        /// set and retrieve the graph settings
        /// </summary>
        public GSettings GraphSettings
        {
            get { return gs; }
            set
            {
                gs = value;
                // The handler is added each time the property is set and is not removed from the
                // old settings, so an old settings object keeps rebuilding this scaler.
                gs.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(gs_PropertyChanged);
                CreateGraph();
            }
        }

        /// <summary>
        /// change all the relevant settings in the scaler and rebuild the graph
        /// </summary>
        /// <param name="maxval">max value of the graph</param>
        /// <param name="gset">graph settings</param>
        public void ScaleSettings(Double maxval, GSettings gset)
        {
            this.maxValue = maxval;
            // This unsubscribes the old settings' PropertyChanged and subscribes to the new
            // settings' PropertyChanged.
            if (gs != null)
                gs.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(gs_PropertyChanged);
            gs = gset;
            if (gs != null)
                gs.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(gs_PropertyChanged);
            CreateGraph();
        }

        /// <summary>
        /// event triggered when a graphsettings property is changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">argument</param>
        public void gs_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            CreateGraph();
        }

        /// <summary>
        /// return the number of lines in the graph
        /// </summary>
        public int Count
        {
            get { return vline.Count; }
        }

        /// <summary>
        /// return the indicated line
        /// </summary>
        /// <param name="ix">index of the line</param>
        /// <returns></returns>
        public Line this[int ix]
        {
            get
            {
                // An index out of range returns an empty line at 0,0 instead of throwing, so a
                // paint loop racing a rebuild does not crash.
                try
                {
                    return vline[ix];
                }
                catch
                {
                    return new Line(0, 0);
                }
            }
        }

        /// <summary>
        /// Event triggered when a propertyused by the graph has been changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void g_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            CreateGraph();
        }

        /// <summary>
        /// rebuild the graph
        /// </summary>
        public void CreateGraph()
        {
            if (gs != null)
                BuildGraph();
        }

        /// <summary>
        /// build the graph
        /// </summary>
        private void BuildGraph()
        {
            lock (sync)
            {
                // Seconds of graph time per pixel column; e.g. a 10 s duration over a 500 px wide
                // area gives 0.02 s per pixel. A zero width gives an infinite or NaN scale.
                this.xscale = this.gs.Duration.TotalSeconds / this.gs.Area.Width;
                // Graph value per pixel row; e.g. a max of 100 over a 200 px high area gives 0.5
                // per pixel, so a sample of 50 lands 100 px above the bottom.
                this.yscale = this.MaxValueInGraph / this.gs.Area.Height;

                // Everything is rescaled from the first sample, so the old lines and the fetch
                // position are reset together.
                this.vline.Clear();

                this.FetchedSampels = 0;
                this.FetchSampels();
            }
        }
        /// <summary>
        /// fetch missing samples from the sampels collections.
        /// </summary>
        private void FetchSampels()
        {
            bool triggerMaxVal = false;

            // remove all the paths to update
            if (this.tailIx >= 0 && this.tailIx < this.vline.Count) // can't remove -1 to nnn
                this.vline.RemoveRange(this.tailIx, this.vline.Count - this.tailIx);

            LogicPart.Model.Sample first = null;
            LogicPart.Model.Sample last = null;
            int tail = -1;

            // fetch each sampel
            for (int i = this.FetchedSampels; i < this.sampels.Count; i++)
            {
                LogicPart.Model.Sample s = this.sampels[i];

                // The first sample past the right edge ends the fetch; FetchedSampels is not
                // advanced, so it is looked at again on the next fetch.
                if (s.TimeElapsed - this.gs.TimeOffset > this.gs.Duration)
                {
                    tail = this.vline.Count;
                    if (last == null) // last sample, create another on duration time .. 
                    {
                        // fetch sampel before
                        s = this.sampels[i == 0 ? 0 : i - 1];
                        // This assigns the sample past the edge and is overwritten below by the
                        // interpolated end sample.
                        last = this.sampels[i];

                        // first calculate the ms/x value
                        double f = (last.Data - s.Data) / (last.Seconds - s.Seconds);

                        // Right edge of the graph in elapsed time; the end sample is interpolated
                        // onto this time so the line stops exactly at the edge.
                        TimeSpan t = this.gs.TimeOffset + this.gs.Duration;

                        // calculate the value of "y" with duration "x" when
                        // starting at 0
                        double y = (t.TotalSeconds - s.TimeElapsed.TotalSeconds) * f + s.Data;

                        // create a sample with the right duration
                        last = new LogicPart.Model.Sample(this.gs.TimeOffset + this.gs.Duration, y);

                        // and put the last sample into the graph
                        this.PutSample(s, false);
                        // The interpolated end sample sits at the right edge, one x step past the
                        // last drawn sample.
                        this.PutSample(last, false);
                    }
                    else // already created one .. just add the one data sample outside the time line
                        this.PutSample(s, false);

                    // Samples are taken to be in time order, so nothing after the first sample
                    // past the edge is drawn.
                    break;
                }

                // point possible present
                this.FetchedSampels = i + 1;

                // add only those after start
                if (s.TimeElapsed >= this.gs.TimeOffset)
                {
                    // A start sample is only built for the first visible sample with an earlier
                    // sample before it; first is set afterwards, so this happens at most once per
                    // fetch.
                    if (first == null && i != 0 && this.sampels[i - 1].TimeElapsed < this.gs.TimeOffset) // create one on start time
                    {
                        // With a zero offset there is no left edge to interpolate onto.
                        if (this.gs.TimeOffset.TotalSeconds > 0) // only make the first value if not 0
                        {
                            // fetch sampel before
                            first = this.sampels[i - 1];

                            // first calculate the ms/x value
                            double f = (s.Data - first.Data) / (s.Seconds - first.Seconds);

                            // calculate the value of "y" with time offset 
                            double y = (this.gs.TimeOffset.TotalSeconds - first.TimeElapsed.TotalSeconds) * f + first.Data;

                            // The interpolated sample is placed on the left edge and inserted at
                            // the front of the lines.
                            first = new LogicPart.Model.Sample(this.gs.TimeOffset, y);
                            this.PutSample(first, true);
                        }
                    }

                    // Screen y grows downward, so the value is subtracted from the bottom; +0.5
                    // rounds to the nearest pixel for non-negative values. This copy of the
                    // scaling only decides whether MaxValReached is raised.
                    int y2 = this.gs.Area.Bottom - this.yOffset - (int)((s.Data / yscale) + 0.5);
                    if (y2 < this.gs.Area.Y)
                    {
                        triggerMaxVal = true;
                        // Only the local copy is clamped; PutSample scales and clamps the sample
                        // again.
                        y2 = this.gs.Area.Y;
                    }
                    // A y below the bottom of the area means a negative value or a too large
                    // YOffset; it also raises MaxValReached.
                    if (y2 > this.gs.Area.Bottom) // max was too high
                        triggerMaxVal = true;

                    PutSample(s, false);
                }
            }

            // Remembers where the edge lines or the padding line start, so the next fetch can remove them.
            this.tailIx = tail >= 0 ? tail : this.vline.Count;

            if (this.sampels.Count > 0)
            {
                // While the test keeps running past the last sample, a flat line is drawn at the
                // last value up to the current test time, as long as the last sample is still
                // inside the window.
                if (this.msTestTime > (int)this.sampels.Last().TimeElapsed.TotalMilliseconds &&
                    this.sampels.Last().TimeElapsed - this.gs.TimeOffset <= this.gs.Duration)
                {
                    this.PutSample(new LogicPart.Model.Sample(msTestTime, this.sampels.Last().Data), false);
                }
            }

            // trigger update
            if (triggerMaxVal && this.MaxValReached != null)
                this.MaxValReached(this, new gsEventArgs(Name));

            else if (!triggerMaxVal && this.UpdateGraph != null)
                this.UpdateGraph(this, new gsEventArgs(Name));
        }

        /// <summary>
        /// put in a sample into the graph.
        /// </summary>
        /// <param name="s">sample</param>
        /// <param name="insertFirstSample">
        /// true - insert sample at front of graph
        /// false - insert sample at end of graph
        /// </param>
        private void PutSample(LogicPart.Model.Sample s, bool insertFirstSample)
        {
            double seconds = s.TimeElapsed.Subtract(this.gs.TimeOffset).TotalSeconds;
            // Pixel column relative to the offset; e.g. 3 s past the offset at 0.02 s per pixel
            // with Area.X 10 gives x = 160.
            int x = this.gs.Area.X + (int)((seconds / this.xscale) + 0.5);

            int y = this.gs.Area.Bottom - this.yOffset - (int)((s.Data / this.yscale) + 0.5);
            if (y < this.gs.Area.Y)
                y = this.gs.Area.Y - 1;
            if (y > this.gs.Area.Bottom)
                y = this.gs.Area.Bottom;

            if (vline.Count == 0)
            {
                vline.Add(new Line(x, y));
                return;
            }

            if (insertFirstSample)
            {
                // Only the left-edge start sample takes this path; it goes before all other lines
                // without being connected.
                vline.Insert(0, new Line(x, y));
                return;
            }

            Line prevLine = this.vline[vline.Count - 1];
            // Several samples on one pixel column collapse into one line spanning their min and
            // max.
            if (x == prevLine.X)
            {
                prevLine.AddPoint(y);
            }
            else
            {
                // A new column adds two lines: a connector from the previous column's last y to
                // this point, and a plain line at the new point that later samples on this column
                // extend.
                Line l = new Line(x, y);
                l.Connect(prevLine.X, prevLine.LastY);
                vline.Add(l);
                vline.Add(new Line(x,y));
            }
        }

    }
}
