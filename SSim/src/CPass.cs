/*
 * Models one refrigerant pass: an ordered list of tubes linked to upstream and downstream passes,
 * forming a graph that runs from Inlet passes to Outlet passes. The links are kept as object lists
 * and mirrored as Tag lists. FlowFit splits each pass's flow ratio equally over its downstream
 * passes. FlowDistribution instead reads each downstream branch's pressure drop from DeltaP,
 * shifts share toward the branches with lower drop and stores the shares in ModifyFlow for the
 * indexer. Both recurse down the graph under a shared MaxIter budget, and SimCapillary adds a
 * capillary drop that DeltaP includes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.VisualBasic;

namespace SSim
{
    [Serializable]
    public class CPass
    {
        #region Variable

        public string Tag;

        public ePosition Position;
        public enum ePosition { Middle = 1, Inlet, Outlet}
        public List<CTube> TubeList;

        /// <summary>
        /// The tag lists are rebuilt from the object lists on each add, so they keep the same
        /// order; m_Prevs and m_Posts change only through AddPrevPass and AddPostPass.
        /// </summary>
        public List<string> PrevTags;
        public List<string> PostTags;
        private List<CPass> m_Prevs;
        private List<CPass> m_Posts;

        double mflow;

        /// <summary>
        /// Per-post-pass flow shares, in PostList order, written by FlowDistribution and read
        /// through the indexer.
        /// </summary>
        double[] ModifyFlow;

        public double trin;
        public double prin;
        public double xin;
        public double enrin;
        public double di;
        public double length;
        public double height;

        public double capi_dp;

        public CCapillay CP;
        #endregion

        /// <summary>
        /// Inlet temperature trin converted from K to °C.
        /// </summary>
        public double T_C()
        {
            return trin - 273.15;
        }

        #region List
        /// <summary>
        /// A pass added twice appears twice in both lists.
        /// </summary>
        public void AddPrevPass(CPass pass)
        {
            m_Prevs.Add(pass);
            PrevTags.Clear();
            foreach (CPass ps in m_Prevs)
                PrevTags.Add(ps.Tag);
        }

        public void AddPostPass(CPass pass)
        {
            m_Posts.Add(pass);
            PostTags.Clear();
            foreach (CPass ps in m_Posts)
                PostTags.Add(ps.Tag);
        }

        public List<CPass> PrevList()
        {
            return m_Prevs;
        }

        public List<CPass> PostList()
        {
            return m_Posts;
        }
        #endregion

        #region Tube

        public void AddTube(CTube tb)
        {
            TubeList.Add(tb);
        }

        public CTube First()
        {
            if (TubeList.Count == 0) return null;
            return TubeList[0];
        }

        public CTube Last()
        {
            if (TubeList.Count - 1 >= 0) return TubeList[TubeList.Count - 1];
            return null;
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Leaves the flow ratio at 0; the position constructor sets it to 1.
        /// </summary>
        public CPass()
        {
            Position = ePosition.Middle;
            TubeList = new List<CTube>();
            PrevTags = new List<string>();
            PostTags = new List<string>();
            m_Prevs = new List<CPass>();
            m_Posts = new List<CPass>();

            ModifyFlow = new double[51];

            CP = new CCapillay();
        }

        public CPass(ePosition pos)
        {
            Position = ePosition.Middle;
            TubeList = new List<CTube>();
            PrevTags = new List<string>();
            PostTags = new List<string>();
            m_Prevs = new List<CPass>();
            m_Posts = new List<CPass>();

            ModifyFlow = new double[51];

            CP = new CCapillay();


            Position = pos;
            mflow = 1;
        }
        #endregion

        #region Others

        public double FlowRatio
        {
            get { return mflow; }
            set { mflow = value; }
        }

        public double Post_FlowRatio
        {
            get
            {
                if (PostList().Count == 0) return 0;
                return FlowRatio / PostList().Count;
            }
        }

        /// <summary>
        /// Flow ratio this pass sends to ps: 0 with no post passes and the whole FlowRatio with
        /// one. Otherwise it is ps's ModifyFlow slot, which stays 0 until FlowDistribution runs; it
        /// is also 0 for a ps not in PostList (index -1) or beyond slot 49.
        /// </summary>
        public double this[CPass ps]
        {
            get
            {
                if (PostList().Count == 0) return 0;

                int idx = PostList().IndexOf(ps);
                if (PostList().Count == 1) return FlowRatio;
                if (idx >= 0 & idx < Information.UBound(ModifyFlow, 1)) return ModifyFlow[idx];

                return 0;
            }
        }

        /// <summary>
        /// Equal-split pass: a Middle pass takes the sum of its predecessors' Post_FlowRatio and
        /// copies it to its tubes, while an Inlet keeps its ratio. Example: an Inlet at 1 with two
        /// post passes gives each 0.5, and a Middle fed by both halves gets 1. Every path is
        /// walked, so a pass with several predecessors is visited once per path, and its last visit
        /// sees all of them updated. MaxIter is shared by ref and counts every visit; once it drops
        /// below zero the call returns 999.
        /// </summary>
        public double FlowFit(ref int MaxIter)
        {

            // When ModifyFlow is null this allocates 50 zeros.
            if (ModifyFlow == null) ModifyFlow=(double[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(ModifyFlow, new double[50]);

            MaxIter--;
            if (MaxIter < 0) return 999;

            if (Position == ePosition.Outlet) return 0;

            if (Position == ePosition.Middle)
            {
                double sumFlowRatio = 0;
                foreach (CPass ps in PrevList())
                {
                    sumFlowRatio += ps.Post_FlowRatio;
                }

                FlowRatio = sumFlowRatio;
                foreach (CTube tb in TubeList)
                    tb.FlowRatio = sumFlowRatio;
            }

            foreach (CPass ps in PostList())
                ps.FlowFit(ref MaxIter);

            return FlowRatio;
        }


        /// <summary>
        /// Pressure-balancing pass with the same walk and MaxIter budget as FlowFit, except that a
        /// Middle pass takes its predecessors' indexer shares. With two or more post passes it
        /// returns the spread between their largest and smallest DeltaP; otherwise it returns 0.
        /// </summary>
        public double FlowDistribution(ref int MaxIter)
        {
            double[] DeltaP_Post;
            double[] Flow_Post;


            MaxIter--;
            if (MaxIter < 0) return 999;
            if (Position == ePosition.Outlet) return 0;

            int lastIdx = PostList().Count-1;
            if (Position == ePosition.Middle)
            {
                double sumFlowRatio = 0;
                foreach (CPass ps in PrevList())
                {
                    sumFlowRatio += ps[this];
                }

                FlowRatio = sumFlowRatio;
                foreach (CTube tb in TubeList)
                    tb.FlowRatio = sumFlowRatio;
            }

            double post_Flow_0 = FlowRatio / PostList().Count;

            double maxPressure = 0;
            double minPressure = 0;
            double aveDeltaP;

            double sum;
            double deltaP = 0;
            double modifyV;

            int minpath;

            if (lastIdx > 0)
            {
                DeltaP_Post = new double[lastIdx + 1];
                Flow_Post = new double[lastIdx + 1];

                int idx;
                sum = 0;
                for (idx = 0; idx <= lastIdx; idx++)
                {
                    Flow_Post[idx] = PostList()[idx].FlowRatio;
                    DeltaP_Post[idx] = PostList()[idx].DeltaP();

                    sum += DeltaP_Post[idx];
                }

                aveDeltaP = sum / (lastIdx + 1);

                minPressure = 1e8;
                maxPressure = 0;

                for (idx = 0; idx <= lastIdx; idx++)
                {
                    Flow_Post[idx] = PostList()[idx].FlowRatio;
                    minPressure = Math.Min(minPressure, DeltaP_Post[idx]);
                    maxPressure = Math.Max(maxPressure, DeltaP_Post[idx]);
                }
                deltaP = maxPressure - minPressure;


                minpath = 0;
                minPressure = DeltaP_Post[0];
                for (idx = 1; idx <= lastIdx; idx++)
                {
                    if (DeltaP_Post[idx] < minPressure)
                    {
                        minPressure = DeltaP_Post[idx];
                        minpath = idx;
                    }
                }

                // Each post pass's current ratio moves by the equal share times its relative
                // distance from the average drop, damped by 0.7/5 = 0.14, and all ratios are then
                // scaled to sum to FlowRatio. Example: FlowRatio 1, shares 0.5 and 0.5, drops 900
                // and 1100: ±0.5 × 0.1 × 0.14 = ±0.007, giving 0.507 and 0.493.
                modifyV = 0.7;
                for (idx = 0; idx <= lastIdx; idx++)
                {
                    Flow_Post[idx] += post_Flow_0 * (aveDeltaP - DeltaP_Post[idx]) / aveDeltaP * modifyV/5;
                }

                sum = 0;
                for (idx = 0; idx <= lastIdx; idx++)
                {
                    sum += Flow_Post[idx];
                }

                for (idx = 0; idx <= lastIdx; idx++)
                {
                    ModifyFlow[idx] = FlowRatio * Flow_Post[idx] / sum;
                }
            }

            // The post passes run after ModifyFlow is written, so they read the new shares at
            // once.
            foreach (CPass ps in PostList())
                ps.FlowDistribution(ref MaxIter);

            return deltaP;
        }

        /// <summary>
        /// Pressure drop from this pass to the outlets: its own drop plus the average over its post
        /// passes. Example: own 2000 and posts 3000 and 5000 give 6000. An Inlet adds nothing of
        /// its own, and an Outlet ends the sum at 0. A Middle pass needs tubes, since First and
        /// Last return null when TubeList is empty, and any non-Outlet pass needs post passes,
        /// since the average divides by their count.
        /// </summary>
        public double DeltaP()
        {
            double thisdP = 0;

            switch (Position)
            {
                case ePosition.Inlet:
                    thisdP = 0;
                    break;
                case ePosition.Outlet:
                    return 0;
                default:
                    // First tube's inlet pressure minus last tube's outlet pressure, plus the
                    // capillary drop from SimCapillary.
                    thisdP = First().pprin - Last().pprout + capi_dp;
                    break;
            }

            double postdP = 0;

            foreach (CPass ps in PostList())
                postdP += ps.DeltaP();


            return thisdP + postdP / PostList().Count;

        }

        /// <summary>
        /// Flow is the first tube's tmr scaled by FlowRatio, combined with this pass's di, length,
        /// height, xin and prin; roughness and step are fixed. TubeList must not be empty.
        /// </summary>
        public void SimCapillary()
        {
            strtCapi MyCapillaryCalcData = default(strtCapi);
            MyCapillaryCalcData.mr = TubeList[0].tmr * FlowRatio;
            MyCapillaryCalcData.L = length;
            MyCapillaryCalcData.H = height;
            MyCapillaryCalcData.Di = di;
            MyCapillaryCalcData.xi = xin;
            MyCapillaryCalcData.pi = prin;

            MyCapillaryCalcData.rough = 0.02;
            MyCapillaryCalcData.dz = 0.01;

            CP.Solve(MyCapillaryCalcData);
            capi_dp = CP.diff_Pres;
        }

        public override string ToString()
        {
            // Shows di multiplied by 1000, then length and height.
            return "(" + (di*1000).ToString() + ", " + length.ToString() + ", " + height.ToString() + ")";
        }

        #endregion


        /// <summary>
        /// After reversing, First and Last swap ends, so DeltaP and SimCapillary read the other
        /// tubes.
        /// </summary>
        public void Reverse()
        {
            TubeList.Reverse();
        }

    }

}
