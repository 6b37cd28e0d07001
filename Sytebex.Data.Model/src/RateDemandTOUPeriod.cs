/*
 * Holds the demand settings of one TOU period: whether and above what value demand is billed, and
 * threshold, minimum and contract-minimum demands, each with an enable flag. It also holds a
 * current-month ratchet and two further ratchets, each with an amount, period type, month count
 * and date range, plus a demand credit flag and five charge and size pairs. The copy constructor
 * copies every stored value but not the RateDemandItem link. BilledDemandIsCalculated has no
 * storage of its own and reads and writes MeteredDemandIsCalculated.
 */
using System;

namespace Sytebex.Data.Model
{
    public class RateDemandTOUPeriod : EqualableRecord<RateDemandTOUPeriod>, IDataObject
    {
        public RateDemandTOUPeriod()
        {
        }

        /// <summary>
        /// Copies only scalar and date values, so the copy shares nothing with its source.
        /// BilledDemandIsCalculated needs no copy line because it is backed by
        /// MeteredDemandIsCalculated, which is copied.
        /// </summary>
        public RateDemandTOUPeriod(RateDemandTOUPeriod orig) 
        {
            TOUPeriod = orig.TOUPeriod;
            CheckIfDemandIsBilled = orig.CheckIfDemandIsBilled;
            BilledIfGreaterThen = orig.BilledIfGreaterThen;
            MeteredDemandIsCalculated = orig.MeteredDemandIsCalculated;
            ConsiderThresholdDemand = orig.ConsiderThresholdDemand;
            ThresholdDemandAmount = orig.ThresholdDemandAmount;
            ConsiderMinDemand = orig.ConsiderMinDemand;
            MinDemandAmount = orig.MinDemandAmount;
            ConsiderMinOfContract = orig.ConsiderMinOfContract;
            MinOfContractAmount = orig.MinOfContractAmount;
            ConsiderCurrMonthRatchet = orig.ConsiderCurrMonthRatchet;
            CurrMonthRatchetAmount = orig.CurrMonthRatchetAmount;
            Ratchet1Active = orig.Ratchet1Active;
            Ratchet1Amount = orig.Ratchet1Amount;
            Ratchet1PeriodType = orig.Ratchet1PeriodType;
            Ratchet1NumOfMonths = orig.Ratchet1NumOfMonths;
            Ratchet1From = orig.Ratchet1From;
            Ratchet1To = orig.Ratchet1To;
            Ratchet2Active = orig.Ratchet2Active;
            Ratchet2Amount = orig.Ratchet2Amount;
            Ratchet2PeriodType = orig.Ratchet2PeriodType;
            Ratchet2NumOfMonths = orig.Ratchet2NumOfMonths;
            Ratchet2From = orig.Ratchet2From;
            Ratchet2To = orig.Ratchet2To;
            ApplyDemandCredit = orig.ApplyDemandCredit;
            Charge1 = orig.Charge1;
            Size1 = orig.Size1;
            Charge2 = orig.Charge2;
            Size2 = orig.Size2;
            Charge3 = orig.Charge3;
            Size3 = orig.Size3;
            Charge4 = orig.Charge4;
            Size4 = orig.Size4;
            Charge5 = orig.Charge5;
            Size5 = orig.Size5;
        }

        /// <summary>
        /// Parent demand item; RateDemandItem's copy constructor sets it, and this constructor
        /// leaves it null.
        /// </summary>
        public virtual RateDemandItem RateDemandItem { get; set; }

        public virtual int TOUPeriod { get; set; }

        public virtual bool CheckIfDemandIsBilled { get; set; }

        public virtual double BilledIfGreaterThen { get; set; }

        public virtual bool MeteredDemandIsCalculated { get; set; }

        /// <summary>
        /// Alias: both names share one value, so setting BilledDemandIsCalculated to true also
        /// makes MeteredDemandIsCalculated true, and the reverse.
        /// </summary>
        public virtual bool BilledDemandIsCalculated
        {
            get { return MeteredDemandIsCalculated; }
            set { MeteredDemandIsCalculated = value; }
        }

        public virtual bool ConsiderThresholdDemand { get; set; }

        public virtual double ThresholdDemandAmount { get; set; }

        public virtual bool ConsiderMinDemand { get; set; }

        public virtual double MinDemandAmount { get; set; }

        public virtual bool ConsiderMinOfContract { get; set; }

        public virtual double MinOfContractAmount { get; set; }

        public virtual bool ConsiderCurrMonthRatchet { get; set; }

        public virtual double CurrMonthRatchetAmount { get; set; }

        public virtual bool Ratchet1Active { get; set; }

        public virtual double Ratchet1Amount { get; set; }

        public virtual int Ratchet1PeriodType { get; set; }

        public virtual int Ratchet1NumOfMonths { get; set; }

        /// <summary>
        /// Ratchet dates are non-nullable DateTime, so an unset range holds default(DateTime), not
        /// null.
        /// </summary>
        public virtual DateTime Ratchet1From { get; set; }

        public virtual DateTime Ratchet1To { get; set; }

        public virtual bool Ratchet2Active { get; set; }

        public virtual double Ratchet2Amount { get; set; }

        public virtual int Ratchet2PeriodType { get; set; }

        public virtual int Ratchet2NumOfMonths { get; set; }

        public virtual DateTime Ratchet2From { get; set; }

        public virtual DateTime Ratchet2To { get; set; }

        public virtual bool ApplyDemandCredit { get; set; }

        /// <summary>
        /// Five fixed charge and size pairs. Each value is copied independently, and nothing here
        /// requires the sizes to be ordered or non-zero.
        /// </summary>
        public virtual double Charge1 { get; set; }

        public virtual double Size1 { get; set; }

        public virtual double Charge2 { get; set; }

        public virtual double Size2 { get; set; }

        public virtual double Charge3 { get; set; }

        public virtual double Size3 { get; set; }

        public virtual double Charge4 { get; set; }

        public virtual double Size4 { get; set; }

        public virtual double Charge5 { get; set; }

        public virtual double Size5 { get; set; }

        #region IDataObject Members

        public virtual DataObjectType DataObjectType
        {
            get { return DataObjectType.RateDemandTOUPeriod; }
        }

        #endregion
    }
}
