using System;
using java.util;
using javax.xml.bind.annotation;
using javax.xml.bind.annotation.adapters;

namespace net.sf.mpxj.primavera.schema
{


	/// <summary>
	/// <p>Java class for EPSType complex type.
	/// 
	/// <p>The following schema fragment specifies the expected content contained within this class.
	/// 
	/// <pre>
	/// &lt;complexType name="EPSType">
	///   &lt;complexContent>
	///     &lt;restriction base="{http://www.w3.org/2001/XMLSchema}anyType">
	///       &lt;sequence>
	///         &lt;element name="AnticipatedFinishDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="AnticipatedStartDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="CreateDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="CreateUser" type="{http://www.w3.org/2001/XMLSchema}string" minOccurs="0"/>
	///         &lt;element name="CurrentBudget" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="CurrentVariance" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="DistributedCurrentBudget" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="FinishDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="GUID" type="{http://www.w3.org/2001/XMLSchema}string" minOccurs="0"/>
	///         &lt;element name="Id" type="{http://www.w3.org/2001/XMLSchema}string" minOccurs="0"/>
	///         &lt;element name="IndependentETCLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="IndependentETCTotalCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="LastSummarizedDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="LastUpdateDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="LastUpdateUser" type="{http://www.w3.org/2001/XMLSchema}string" minOccurs="0"/>
	///         &lt;element name="Name" type="{http://www.w3.org/2001/XMLSchema}string" minOccurs="0"/>
	///         &lt;element name="OBSName" type="{http://www.w3.org/2001/XMLSchema}string" minOccurs="0"/>
	///         &lt;element name="OBSObjectId" type="{http://www.w3.org/2001/XMLSchema}int" minOccurs="0"/>
	///         &lt;element name="ObjectId" type="{http://www.w3.org/2001/XMLSchema}int" minOccurs="0"/>
	///         &lt;element name="OriginalBudget" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="ParentObjectId" type="{http://www.w3.org/2001/XMLSchema}int" minOccurs="0"/>
	///         &lt;element name="PlannedStartDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="ProjectObjectId" type="{http://www.w3.org/2001/XMLSchema}int" minOccurs="0"/>
	///         &lt;element name="ProposedBudget" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SequenceNumber" type="{http://www.w3.org/2001/XMLSchema}int" minOccurs="0"/>
	///         &lt;element name="StartDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="SummaryAccountingVarianceByCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryAccountingVarianceByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryActivityCount" type="{http://www.w3.org/2001/XMLSchema}int" minOccurs="0"/>
	///         &lt;element name="SummaryActualDuration" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryActualExpenseCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryActualFinishDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="SummaryActualLaborCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryActualLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryActualMaterialCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryActualNonLaborCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryActualNonLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryActualStartDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="SummaryActualThisPeriodCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryActualThisPeriodLaborCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryActualThisPeriodLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryActualThisPeriodMaterialCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryActualThisPeriodNonLaborCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryActualThisPeriodNonLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryActualTotalCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryActualValueByCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryActualValueByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryAtCompletionDuration" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryAtCompletionExpenseCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryAtCompletionLaborCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryAtCompletionLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryAtCompletionMaterialCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryAtCompletionNonLaborCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryAtCompletionNonLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryAtCompletionTotalCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryAtCompletionTotalCostVariance" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryBaselineCompletedActivityCount" type="{http://www.w3.org/2001/XMLSchema}int" minOccurs="0"/>
	///         &lt;element name="SummaryBaselineDuration" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryBaselineExpenseCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryBaselineFinishDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="SummaryBaselineInProgressActivityCount" type="{http://www.w3.org/2001/XMLSchema}int" minOccurs="0"/>
	///         &lt;element name="SummaryBaselineLaborCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryBaselineLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryBaselineMaterialCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryBaselineNonLaborCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryBaselineNonLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryBaselineNotStartedActivityCount" type="{http://www.w3.org/2001/XMLSchema}int" minOccurs="0"/>
	///         &lt;element name="SummaryBaselineStartDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="SummaryBaselineTotalCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryBudgetAtCompletionByCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryBudgetAtCompletionByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryCompletedActivityCount" type="{http://www.w3.org/2001/XMLSchema}int" minOccurs="0"/>
	///         &lt;element name="SummaryCostPercentComplete" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryCostPercentOfPlanned" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryCostPerformanceIndexByCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryCostPerformanceIndexByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryCostVarianceByCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryCostVarianceByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryCostVarianceIndex" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryCostVarianceIndexByCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryCostVarianceIndexByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryDurationPercentComplete" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryDurationPercentOfPlanned" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryDurationVariance" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryEarnedValueByCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryEarnedValueByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryEstimateAtCompletionByCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryEstimateAtCompletionByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryEstimateAtCompletionHighPercentByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryEstimateAtCompletionLowPercentByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryEstimateToCompleteByCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryEstimateToCompleteByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryExpenseCostPercentComplete" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryExpenseCostVariance" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryFinishDateVariance" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryInProgressActivityCount" type="{http://www.w3.org/2001/XMLSchema}int" minOccurs="0"/>
	///         &lt;element name="SummaryLaborCostPercentComplete" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryLaborCostVariance" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryLaborUnitsPercentComplete" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryLaborUnitsVariance" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryMaterialCostPercentComplete" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryMaterialCostVariance" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryNonLaborCostPercentComplete" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryNonLaborCostVariance" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryNonLaborUnitsPercentComplete" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryNonLaborUnitsVariance" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryNotStartedActivityCount" type="{http://www.w3.org/2001/XMLSchema}int" minOccurs="0"/>
	///         &lt;element name="SummaryPerformancePercentCompleteByCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryPerformancePercentCompleteByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryPlannedCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryPlannedDuration" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryPlannedExpenseCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryPlannedFinishDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="SummaryPlannedLaborCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryPlannedLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryPlannedMaterialCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryPlannedNonLaborCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryPlannedNonLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryPlannedStartDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="SummaryPlannedValueByCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryPlannedValueByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryProgressFinishDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="SummaryRemainingDuration" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryRemainingExpenseCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryRemainingFinishDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="SummaryRemainingLaborCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryRemainingLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryRemainingMaterialCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryRemainingNonLaborCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryRemainingNonLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryRemainingStartDate" type="{http://www.w3.org/2001/XMLSchema}dateTime" minOccurs="0"/>
	///         &lt;element name="SummaryRemainingTotalCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummarySchedulePercentComplete" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummarySchedulePercentCompleteByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummarySchedulePerformanceIndexByCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummarySchedulePerformanceIndexByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryScheduleVarianceByCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryScheduleVarianceByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryScheduleVarianceIndex" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryScheduleVarianceIndexByCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryScheduleVarianceIndexByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryStartDateVariance" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryToCompletePerformanceIndexByCost" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryTotalCostVariance" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryTotalFloat" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryUnitsPercentComplete" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="SummaryVarianceAtCompletionByLaborUnits" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="TotalBenefitPlan" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="TotalBenefitPlanTally" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="TotalFunding" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="TotalSpendingPlan" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="TotalSpendingPlanTally" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="UnallocatedBudget" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="UndistributedCurrentVariance" type="{http://www.w3.org/2001/XMLSchema}double" minOccurs="0"/>
	///         &lt;element name="UDF" type="{http://xmlns.oracle.com/Primavera/P6/V18.3/API/BusinessObjects}UDFAssignmentType" maxOccurs="unbounded" minOccurs="0"/>
	///         &lt;element name="Spread" type="{http://xmlns.oracle.com/Primavera/P6/V18.3/API/BusinessObjects}EPSProjectWBSSpreadType" minOccurs="0"/>
	///       &lt;/sequence>
	///     &lt;/restriction>
	///   &lt;/complexContent>
	/// &lt;/complexType>
	/// </pre>
	/// 
	/// 
	/// </summary>
	[XmlAccessorType(XmlAccessType.FIELD)]
	[XmlType(name = "EPSType", propOrder = new string[] {"anticipatedFinishDate", "anticipatedStartDate", "createDate", "createUser", "currentBudget", 
		"currentVariance", "distributedCurrentBudget", "finishDate", "guid", "id", 
		"independentETCLaborUnits", "independentETCTotalCost", "lastSummarizedDate", "lastUpdateDate", "lastUpdateUser", 
		"name", "obsName", "obsObjectId", "objectId", "originalBudget", 
		"parentObjectId", "plannedStartDate", "projectObjectId", "proposedBudget", "sequenceNumber", 
		"startDate", "summaryAccountingVarianceByCost", "summaryAccountingVarianceByLaborUnits", "summaryActivityCount", "summaryActualDuration", 
		"summaryActualExpenseCost", "summaryActualFinishDate", "summaryActualLaborCost", "summaryActualLaborUnits", "summaryActualMaterialCost", 
		"summaryActualNonLaborCost", "summaryActualNonLaborUnits", "summaryActualStartDate", "summaryActualThisPeriodCost", "summaryActualThisPeriodLaborCost", 
		"summaryActualThisPeriodLaborUnits", "summaryActualThisPeriodMaterialCost", "summaryActualThisPeriodNonLaborCost", "summaryActualThisPeriodNonLaborUnits", "summaryActualTotalCost", 
		"summaryActualValueByCost", "summaryActualValueByLaborUnits", "summaryAtCompletionDuration", "summaryAtCompletionExpenseCost", "summaryAtCompletionLaborCost", 
		"summaryAtCompletionLaborUnits", "summaryAtCompletionMaterialCost", "summaryAtCompletionNonLaborCost", "summaryAtCompletionNonLaborUnits", "summaryAtCompletionTotalCost", 
		"summaryAtCompletionTotalCostVariance", "summaryBaselineCompletedActivityCount", "summaryBaselineDuration", "summaryBaselineExpenseCost", "summaryBaselineFinishDate", 
		"summaryBaselineInProgressActivityCount", "summaryBaselineLaborCost", "summaryBaselineLaborUnits", "summaryBaselineMaterialCost", "summaryBaselineNonLaborCost", 
		"summaryBaselineNonLaborUnits", "summaryBaselineNotStartedActivityCount", "summaryBaselineStartDate", "summaryBaselineTotalCost", "summaryBudgetAtCompletionByCost", 
		"summaryBudgetAtCompletionByLaborUnits", "summaryCompletedActivityCount", "summaryCostPercentComplete", "summaryCostPercentOfPlanned", "summaryCostPerformanceIndexByCost", 
		"summaryCostPerformanceIndexByLaborUnits", "summaryCostVarianceByCost", "summaryCostVarianceByLaborUnits", "summaryCostVarianceIndex", "summaryCostVarianceIndexByCost", 
		"summaryCostVarianceIndexByLaborUnits", "summaryDurationPercentComplete", "summaryDurationPercentOfPlanned", "summaryDurationVariance", "summaryEarnedValueByCost", 
		"summaryEarnedValueByLaborUnits", "summaryEstimateAtCompletionByCost", "summaryEstimateAtCompletionByLaborUnits", "summaryEstimateAtCompletionHighPercentByLaborUnits", "summaryEstimateAtCompletionLowPercentByLaborUnits", 
		"summaryEstimateToCompleteByCost", "summaryEstimateToCompleteByLaborUnits", "summaryExpenseCostPercentComplete", "summaryExpenseCostVariance", "summaryFinishDateVariance", 
		"summaryInProgressActivityCount", "summaryLaborCostPercentComplete", "summaryLaborCostVariance", "summaryLaborUnitsPercentComplete", "summaryLaborUnitsVariance", 
		"summaryMaterialCostPercentComplete", "summaryMaterialCostVariance", "summaryNonLaborCostPercentComplete", "summaryNonLaborCostVariance", "summaryNonLaborUnitsPercentComplete", 
		"summaryNonLaborUnitsVariance", "summaryNotStartedActivityCount", "summaryPerformancePercentCompleteByCost", "summaryPerformancePercentCompleteByLaborUnits", "summaryPlannedCost", 
		"summaryPlannedDuration", "summaryPlannedExpenseCost", "summaryPlannedFinishDate", "summaryPlannedLaborCost", "summaryPlannedLaborUnits", 
		"summaryPlannedMaterialCost", "summaryPlannedNonLaborCost", "summaryPlannedNonLaborUnits", "summaryPlannedStartDate", "summaryPlannedValueByCost", 
		"summaryPlannedValueByLaborUnits", "summaryProgressFinishDate", "summaryRemainingDuration", "summaryRemainingExpenseCost", "summaryRemainingFinishDate", 
		"summaryRemainingLaborCost", "summaryRemainingLaborUnits", "summaryRemainingMaterialCost", "summaryRemainingNonLaborCost", "summaryRemainingNonLaborUnits", 
		"summaryRemainingStartDate", "summaryRemainingTotalCost", "summarySchedulePercentComplete", "summarySchedulePercentCompleteByLaborUnits", "summarySchedulePerformanceIndexByCost", 
		"summarySchedulePerformanceIndexByLaborUnits", "summaryScheduleVarianceByCost", "summaryScheduleVarianceByLaborUnits", "summaryScheduleVarianceIndex", "summaryScheduleVarianceIndexByCost", 
		"summaryScheduleVarianceIndexByLaborUnits", "summaryStartDateVariance", "summaryToCompletePerformanceIndexByCost", "summaryTotalCostVariance", "summaryTotalFloat", 
		"summaryUnitsPercentComplete", "summaryVarianceAtCompletionByLaborUnits", "totalBenefitPlan", "totalBenefitPlanTally", "totalFunding", 
		"totalSpendingPlan", "totalSpendingPlanTally", "unallocatedBudget", "undistributedCurrentVariance", "udf", 
		"spread"})]
	public class EPSType
	{

		// Access is by field, so JAXB reads and writes these fields directly during marshalling
		// and unmarshalling and never calls the getters or setters. Logic added to an accessor
		// will not run on load or save. Each field name must also stay in step with its entry in
		// propOrder, which fixes the element order in the output.
		[XmlElement(name = "AnticipatedFinishDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date anticipatedFinishDate;
		// Like every dateTime field here, the element is declared as a string and converted to and
		// from java.util.Date by Adapter1. Parsing and formatting rules therefore live in that
		// adapter, not in this class.
		[XmlElement(name = "AnticipatedStartDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date anticipatedStartDate;
		// Because the element is nillable, a null date is written as an empty element marked
		// xsi:nil rather than left out of the output.
		[XmlElement(name = "CreateDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date createDate;
		// CreateUser is not nillable. When this field is null the element is left out of the
		// output entirely, instead of being written as nil. The explicit null initialiser is the
		// same as the default.
		[XmlElement(name = "CreateUser")]
		protected internal string createUser = null;
		// Money and quantity fields use boxed java.lang.Double, so null means "no value in the
		// file" and is kept apart from 0.0. Callers that unbox them must check for null first.
		[XmlElement(name = "CurrentBudget", nillable = true)]
		protected internal java.lang.Double currentBudget;
		[XmlElement(name = "CurrentVariance", nillable = true)]
		protected internal java.lang.Double currentVariance;
		[XmlElement(name = "DistributedCurrentBudget", nillable = true)]
		protected internal java.lang.Double distributedCurrentBudget;
		[XmlElement(name = "FinishDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date finishDate;
		// GUID and Id are not nillable, so a null value leaves the element out of the output. The
		// string is stored exactly as read, with no format check.
		[XmlElement(name = "GUID")]
		protected internal string guid = null;
		[XmlElement(name = "Id")]
		protected internal string id = null;
		[XmlElement(name = "IndependentETCLaborUnits", nillable = true)]
		protected internal java.lang.Double independentETCLaborUnits;
		[XmlElement(name = "IndependentETCTotalCost", nillable = true)]
		protected internal java.lang.Double independentETCTotalCost;
		[XmlElement(name = "LastSummarizedDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date lastSummarizedDate;
		[XmlElement(name = "LastUpdateDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date lastUpdateDate;
		[XmlElement(name = "LastUpdateUser")]
		protected internal string lastUpdateUser = null;
		[XmlElement(name = "Name")]
		protected internal string name = null;
		[XmlElement(name = "OBSName")]
		protected internal string obsName = null;
		// OBSObjectId and ObjectId are not nillable, unlike ParentObjectId below. A null value
		// here leaves the element out of the output instead of writing it as nil.
		[XmlElement(name = "OBSObjectId")]
		protected internal java.lang.Integer obsObjectId;
		[XmlElement(name = "ObjectId")]
		protected internal java.lang.Integer objectId;
		[XmlElement(name = "OriginalBudget", nillable = true)]
		protected internal java.lang.Double originalBudget;
		// ParentObjectId is nillable, so a null value is written as an explicit nil element. It
		// links this node to another node only by number; nothing in this class resolves or checks
		// that link.
		[XmlElement(name = "ParentObjectId", nillable = true)]
		protected internal java.lang.Integer parentObjectId;
		[XmlElement(name = "PlannedStartDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date plannedStartDate;
		[XmlElement(name = "ProjectObjectId", nillable = true)]
		protected internal java.lang.Integer projectObjectId;
		[XmlElement(name = "ProposedBudget", nillable = true)]
		protected internal java.lang.Double proposedBudget;
		// SequenceNumber is not nillable, so a null value leaves the element out of the output.
		// Nothing here keeps sequence numbers unique or ordered among sibling nodes.
		[XmlElement(name = "SequenceNumber")]
		protected internal java.lang.Integer sequenceNumber;
		[XmlElement(name = "StartDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date startDate;
		// From here on, the summary figures are held exactly as they appear in the file. This
		// class never computes them or checks them against one another. For example,
		// SummaryActualTotalCost is not checked to equal the sum of its labor, nonlabor, material
		// and expense parts.
		[XmlElement(name = "SummaryAccountingVarianceByCost", nillable = true)]
		protected internal java.lang.Double summaryAccountingVarianceByCost;
		[XmlElement(name = "SummaryAccountingVarianceByLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryAccountingVarianceByLaborUnits;
		// Activity counts use boxed java.lang.Integer, so null means the count was not present,
		// which is different from a count of zero.
		[XmlElement(name = "SummaryActivityCount", nillable = true)]
		protected internal java.lang.Integer summaryActivityCount;
		[XmlElement(name = "SummaryActualDuration", nillable = true)]
		protected internal java.lang.Double summaryActualDuration;
		[XmlElement(name = "SummaryActualExpenseCost", nillable = true)]
		protected internal java.lang.Double summaryActualExpenseCost;
		[XmlElement(name = "SummaryActualFinishDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date summaryActualFinishDate;
		[XmlElement(name = "SummaryActualLaborCost", nillable = true)]
		protected internal java.lang.Double summaryActualLaborCost;
		[XmlElement(name = "SummaryActualLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryActualLaborUnits;
		[XmlElement(name = "SummaryActualMaterialCost", nillable = true)]
		protected internal java.lang.Double summaryActualMaterialCost;
		[XmlElement(name = "SummaryActualNonLaborCost", nillable = true)]
		protected internal java.lang.Double summaryActualNonLaborCost;
		[XmlElement(name = "SummaryActualNonLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryActualNonLaborUnits;
		[XmlElement(name = "SummaryActualStartDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date summaryActualStartDate;
		[XmlElement(name = "SummaryActualThisPeriodCost", nillable = true)]
		protected internal java.lang.Double summaryActualThisPeriodCost;
		[XmlElement(name = "SummaryActualThisPeriodLaborCost", nillable = true)]
		protected internal java.lang.Double summaryActualThisPeriodLaborCost;
		[XmlElement(name = "SummaryActualThisPeriodLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryActualThisPeriodLaborUnits;
		[XmlElement(name = "SummaryActualThisPeriodMaterialCost", nillable = true)]
		protected internal java.lang.Double summaryActualThisPeriodMaterialCost;
		[XmlElement(name = "SummaryActualThisPeriodNonLaborCost", nillable = true)]
		protected internal java.lang.Double summaryActualThisPeriodNonLaborCost;
		[XmlElement(name = "SummaryActualThisPeriodNonLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryActualThisPeriodNonLaborUnits;
		[XmlElement(name = "SummaryActualTotalCost", nillable = true)]
		protected internal java.lang.Double summaryActualTotalCost;
		[XmlElement(name = "SummaryActualValueByCost", nillable = true)]
		protected internal java.lang.Double summaryActualValueByCost;
		[XmlElement(name = "SummaryActualValueByLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryActualValueByLaborUnits;
		[XmlElement(name = "SummaryAtCompletionDuration", nillable = true)]
		protected internal java.lang.Double summaryAtCompletionDuration;
		[XmlElement(name = "SummaryAtCompletionExpenseCost", nillable = true)]
		protected internal java.lang.Double summaryAtCompletionExpenseCost;
		[XmlElement(name = "SummaryAtCompletionLaborCost", nillable = true)]
		protected internal java.lang.Double summaryAtCompletionLaborCost;
		[XmlElement(name = "SummaryAtCompletionLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryAtCompletionLaborUnits;
		[XmlElement(name = "SummaryAtCompletionMaterialCost", nillable = true)]
		protected internal java.lang.Double summaryAtCompletionMaterialCost;
		[XmlElement(name = "SummaryAtCompletionNonLaborCost", nillable = true)]
		protected internal java.lang.Double summaryAtCompletionNonLaborCost;
		[XmlElement(name = "SummaryAtCompletionNonLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryAtCompletionNonLaborUnits;
		[XmlElement(name = "SummaryAtCompletionTotalCost", nillable = true)]
		protected internal java.lang.Double summaryAtCompletionTotalCost;
		[XmlElement(name = "SummaryAtCompletionTotalCostVariance", nillable = true)]
		protected internal java.lang.Double summaryAtCompletionTotalCostVariance;
		[XmlElement(name = "SummaryBaselineCompletedActivityCount", nillable = true)]
		protected internal java.lang.Integer summaryBaselineCompletedActivityCount;
		[XmlElement(name = "SummaryBaselineDuration", nillable = true)]
		protected internal java.lang.Double summaryBaselineDuration;
		[XmlElement(name = "SummaryBaselineExpenseCost", nillable = true)]
		protected internal java.lang.Double summaryBaselineExpenseCost;
		[XmlElement(name = "SummaryBaselineFinishDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date summaryBaselineFinishDate;
		[XmlElement(name = "SummaryBaselineInProgressActivityCount", nillable = true)]
		protected internal java.lang.Integer summaryBaselineInProgressActivityCount;
		[XmlElement(name = "SummaryBaselineLaborCost", nillable = true)]
		protected internal java.lang.Double summaryBaselineLaborCost;
		[XmlElement(name = "SummaryBaselineLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryBaselineLaborUnits;
		[XmlElement(name = "SummaryBaselineMaterialCost", nillable = true)]
		protected internal java.lang.Double summaryBaselineMaterialCost;
		[XmlElement(name = "SummaryBaselineNonLaborCost", nillable = true)]
		protected internal java.lang.Double summaryBaselineNonLaborCost;
		[XmlElement(name = "SummaryBaselineNonLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryBaselineNonLaborUnits;
		[XmlElement(name = "SummaryBaselineNotStartedActivityCount", nillable = true)]
		protected internal java.lang.Integer summaryBaselineNotStartedActivityCount;
		[XmlElement(name = "SummaryBaselineStartDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date summaryBaselineStartDate;
		[XmlElement(name = "SummaryBaselineTotalCost", nillable = true)]
		protected internal java.lang.Double summaryBaselineTotalCost;
		[XmlElement(name = "SummaryBudgetAtCompletionByCost", nillable = true)]
		protected internal java.lang.Double summaryBudgetAtCompletionByCost;
		[XmlElement(name = "SummaryBudgetAtCompletionByLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryBudgetAtCompletionByLaborUnits;
		[XmlElement(name = "SummaryCompletedActivityCount", nillable = true)]
		protected internal java.lang.Integer summaryCompletedActivityCount;
		[XmlElement(name = "SummaryCostPercentComplete", nillable = true)]
		protected internal java.lang.Double summaryCostPercentComplete;
		[XmlElement(name = "SummaryCostPercentOfPlanned", nillable = true)]
		protected internal java.lang.Double summaryCostPercentOfPlanned;
		[XmlElement(name = "SummaryCostPerformanceIndexByCost", nillable = true)]
		protected internal java.lang.Double summaryCostPerformanceIndexByCost;
		[XmlElement(name = "SummaryCostPerformanceIndexByLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryCostPerformanceIndexByLaborUnits;
		[XmlElement(name = "SummaryCostVarianceByCost", nillable = true)]
		protected internal java.lang.Double summaryCostVarianceByCost;
		[XmlElement(name = "SummaryCostVarianceByLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryCostVarianceByLaborUnits;
		[XmlElement(name = "SummaryCostVarianceIndex", nillable = true)]
		protected internal java.lang.Double summaryCostVarianceIndex;
		[XmlElement(name = "SummaryCostVarianceIndexByCost", nillable = true)]
		protected internal java.lang.Double summaryCostVarianceIndexByCost;
		[XmlElement(name = "SummaryCostVarianceIndexByLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryCostVarianceIndexByLaborUnits;
		[XmlElement(name = "SummaryDurationPercentComplete", nillable = true)]
		protected internal java.lang.Double summaryDurationPercentComplete;
		[XmlElement(name = "SummaryDurationPercentOfPlanned", nillable = true)]
		protected internal java.lang.Double summaryDurationPercentOfPlanned;
		[XmlElement(name = "SummaryDurationVariance", nillable = true)]
		protected internal java.lang.Double summaryDurationVariance;
		[XmlElement(name = "SummaryEarnedValueByCost", nillable = true)]
		protected internal java.lang.Double summaryEarnedValueByCost;
		[XmlElement(name = "SummaryEarnedValueByLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryEarnedValueByLaborUnits;
		[XmlElement(name = "SummaryEstimateAtCompletionByCost", nillable = true)]
		protected internal java.lang.Double summaryEstimateAtCompletionByCost;
		[XmlElement(name = "SummaryEstimateAtCompletionByLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryEstimateAtCompletionByLaborUnits;
		[XmlElement(name = "SummaryEstimateAtCompletionHighPercentByLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryEstimateAtCompletionHighPercentByLaborUnits;
		[XmlElement(name = "SummaryEstimateAtCompletionLowPercentByLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryEstimateAtCompletionLowPercentByLaborUnits;
		[XmlElement(name = "SummaryEstimateToCompleteByCost", nillable = true)]
		protected internal java.lang.Double summaryEstimateToCompleteByCost;
		[XmlElement(name = "SummaryEstimateToCompleteByLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryEstimateToCompleteByLaborUnits;
		[XmlElement(name = "SummaryExpenseCostPercentComplete", nillable = true)]
		protected internal java.lang.Double summaryExpenseCostPercentComplete;
		[XmlElement(name = "SummaryExpenseCostVariance", nillable = true)]
		protected internal java.lang.Double summaryExpenseCostVariance;
		[XmlElement(name = "SummaryFinishDateVariance", nillable = true)]
		protected internal java.lang.Double summaryFinishDateVariance;
		[XmlElement(name = "SummaryInProgressActivityCount", nillable = true)]
		protected internal java.lang.Integer summaryInProgressActivityCount;
		[XmlElement(name = "SummaryLaborCostPercentComplete", nillable = true)]
		protected internal java.lang.Double summaryLaborCostPercentComplete;
		[XmlElement(name = "SummaryLaborCostVariance", nillable = true)]
		protected internal java.lang.Double summaryLaborCostVariance;
		[XmlElement(name = "SummaryLaborUnitsPercentComplete", nillable = true)]
		protected internal java.lang.Double summaryLaborUnitsPercentComplete;
		[XmlElement(name = "SummaryLaborUnitsVariance", nillable = true)]
		protected internal java.lang.Double summaryLaborUnitsVariance;
		[XmlElement(name = "SummaryMaterialCostPercentComplete", nillable = true)]
		protected internal java.lang.Double summaryMaterialCostPercentComplete;
		[XmlElement(name = "SummaryMaterialCostVariance", nillable = true)]
		protected internal java.lang.Double summaryMaterialCostVariance;
		[XmlElement(name = "SummaryNonLaborCostPercentComplete", nillable = true)]
		protected internal java.lang.Double summaryNonLaborCostPercentComplete;
		[XmlElement(name = "SummaryNonLaborCostVariance", nillable = true)]
		protected internal java.lang.Double summaryNonLaborCostVariance;
		[XmlElement(name = "SummaryNonLaborUnitsPercentComplete", nillable = true)]
		protected internal java.lang.Double summaryNonLaborUnitsPercentComplete;
		[XmlElement(name = "SummaryNonLaborUnitsVariance", nillable = true)]
		protected internal java.lang.Double summaryNonLaborUnitsVariance;
		[XmlElement(name = "SummaryNotStartedActivityCount", nillable = true)]
		protected internal java.lang.Integer summaryNotStartedActivityCount;
		[XmlElement(name = "SummaryPerformancePercentCompleteByCost", nillable = true)]
		protected internal java.lang.Double summaryPerformancePercentCompleteByCost;
		[XmlElement(name = "SummaryPerformancePercentCompleteByLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryPerformancePercentCompleteByLaborUnits;
		[XmlElement(name = "SummaryPlannedCost", nillable = true)]
		protected internal java.lang.Double summaryPlannedCost;
		[XmlElement(name = "SummaryPlannedDuration", nillable = true)]
		protected internal java.lang.Double summaryPlannedDuration;
		[XmlElement(name = "SummaryPlannedExpenseCost", nillable = true)]
		protected internal java.lang.Double summaryPlannedExpenseCost;
		[XmlElement(name = "SummaryPlannedFinishDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date summaryPlannedFinishDate;
		[XmlElement(name = "SummaryPlannedLaborCost", nillable = true)]
		protected internal java.lang.Double summaryPlannedLaborCost;
		[XmlElement(name = "SummaryPlannedLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryPlannedLaborUnits;
		[XmlElement(name = "SummaryPlannedMaterialCost", nillable = true)]
		protected internal java.lang.Double summaryPlannedMaterialCost;
		[XmlElement(name = "SummaryPlannedNonLaborCost", nillable = true)]
		protected internal java.lang.Double summaryPlannedNonLaborCost;
		[XmlElement(name = "SummaryPlannedNonLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryPlannedNonLaborUnits;
		[XmlElement(name = "SummaryPlannedStartDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date summaryPlannedStartDate;
		[XmlElement(name = "SummaryPlannedValueByCost", nillable = true)]
		protected internal java.lang.Double summaryPlannedValueByCost;
		[XmlElement(name = "SummaryPlannedValueByLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryPlannedValueByLaborUnits;
		[XmlElement(name = "SummaryProgressFinishDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date summaryProgressFinishDate;
		[XmlElement(name = "SummaryRemainingDuration", nillable = true)]
		protected internal java.lang.Double summaryRemainingDuration;
		[XmlElement(name = "SummaryRemainingExpenseCost", nillable = true)]
		protected internal java.lang.Double summaryRemainingExpenseCost;
		[XmlElement(name = "SummaryRemainingFinishDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date summaryRemainingFinishDate;
		[XmlElement(name = "SummaryRemainingLaborCost", nillable = true)]
		protected internal java.lang.Double summaryRemainingLaborCost;
		[XmlElement(name = "SummaryRemainingLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryRemainingLaborUnits;
		[XmlElement(name = "SummaryRemainingMaterialCost", nillable = true)]
		protected internal java.lang.Double summaryRemainingMaterialCost;
		[XmlElement(name = "SummaryRemainingNonLaborCost", nillable = true)]
		protected internal java.lang.Double summaryRemainingNonLaborCost;
		[XmlElement(name = "SummaryRemainingNonLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryRemainingNonLaborUnits;
		[XmlElement(name = "SummaryRemainingStartDate", type = typeof(string), nillable = true)]
		[XmlJavaTypeAdapter(typeof(Adapter1))]
		[XmlSchemaType(name = "dateTime")]
		protected internal java.util.Date summaryRemainingStartDate;
		[XmlElement(name = "SummaryRemainingTotalCost", nillable = true)]
		protected internal java.lang.Double summaryRemainingTotalCost;
		[XmlElement(name = "SummarySchedulePercentComplete", nillable = true)]
		protected internal java.lang.Double summarySchedulePercentComplete;
		[XmlElement(name = "SummarySchedulePercentCompleteByLaborUnits", nillable = true)]
		protected internal java.lang.Double summarySchedulePercentCompleteByLaborUnits;
		[XmlElement(name = "SummarySchedulePerformanceIndexByCost", nillable = true)]
		protected internal java.lang.Double summarySchedulePerformanceIndexByCost;
		[XmlElement(name = "SummarySchedulePerformanceIndexByLaborUnits", nillable = true)]
		protected internal java.lang.Double summarySchedulePerformanceIndexByLaborUnits;
		[XmlElement(name = "SummaryScheduleVarianceByCost", nillable = true)]
		protected internal java.lang.Double summaryScheduleVarianceByCost;
		[XmlElement(name = "SummaryScheduleVarianceByLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryScheduleVarianceByLaborUnits;
		[XmlElement(name = "SummaryScheduleVarianceIndex", nillable = true)]
		protected internal java.lang.Double summaryScheduleVarianceIndex;
		[XmlElement(name = "SummaryScheduleVarianceIndexByCost", nillable = true)]
		protected internal java.lang.Double summaryScheduleVarianceIndexByCost;
		[XmlElement(name = "SummaryScheduleVarianceIndexByLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryScheduleVarianceIndexByLaborUnits;
		[XmlElement(name = "SummaryStartDateVariance", nillable = true)]
		protected internal java.lang.Double summaryStartDateVariance;
		[XmlElement(name = "SummaryToCompletePerformanceIndexByCost", nillable = true)]
		protected internal java.lang.Double summaryToCompletePerformanceIndexByCost;
		[XmlElement(name = "SummaryTotalCostVariance", nillable = true)]
		protected internal java.lang.Double summaryTotalCostVariance;
		[XmlElement(name = "SummaryTotalFloat", nillable = true)]
		protected internal java.lang.Double summaryTotalFloat;
		[XmlElement(name = "SummaryUnitsPercentComplete", nillable = true)]
		protected internal java.lang.Double summaryUnitsPercentComplete;
		[XmlElement(name = "SummaryVarianceAtCompletionByLaborUnits", nillable = true)]
		protected internal java.lang.Double summaryVarianceAtCompletionByLaborUnits;
		[XmlElement(name = "TotalBenefitPlan", nillable = true)]
		protected internal java.lang.Double totalBenefitPlan;
		[XmlElement(name = "TotalBenefitPlanTally", nillable = true)]
		protected internal java.lang.Double totalBenefitPlanTally;
		[XmlElement(name = "TotalFunding", nillable = true)]
		protected internal java.lang.Double totalFunding;
		[XmlElement(name = "TotalSpendingPlan", nillable = true)]
		protected internal java.lang.Double totalSpendingPlan;
		[XmlElement(name = "TotalSpendingPlanTally", nillable = true)]
		protected internal java.lang.Double totalSpendingPlanTally;
		[XmlElement(name = "UnallocatedBudget", nillable = true)]
		protected internal java.lang.Double unallocatedBudget;
		[XmlElement(name = "UndistributedCurrentVariance", nillable = true)]
		protected internal java.lang.Double undistributedCurrentVariance;
		// The UDF list is untyped. Its entries are expected to be UDFAssignmentType objects, but
		// nothing here enforces that. The element is not nillable and may repeat, so each list
		// entry becomes one UDF element, and a null or empty list writes none.
		[XmlElement(name = "UDF")]
		protected internal global::java.util.List udf;
		// Spread is not nillable, so a null value leaves the element out of the output.
		[XmlElement(name = "Spread")]
		protected internal EPSProjectWBSSpreadType spread;

		/// <summary>
		/// Gets the value of the anticipatedFinishDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getAnticipatedFinishDate()
		{
			// The same Date instance that is stored here is returned, so changing it through the
			// returned reference also changes this object.
			return anticipatedFinishDate;
		}

		/// <summary>
		/// Sets the value of the anticipatedFinishDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setAnticipatedFinishDate(java.util.Date value)
		{
			// The Date passed in is stored by reference, not copied, so later changes to it by the
			// caller also show up here. Null clears the value, and the element is then written as
			// nil.
			this.anticipatedFinishDate = value;
		}

		/// <summary>
		/// Gets the value of the anticipatedStartDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getAnticipatedStartDate()
		{
			return anticipatedStartDate;
		}

		/// <summary>
		/// Sets the value of the anticipatedStartDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setAnticipatedStartDate(java.util.Date value)
		{
			this.anticipatedStartDate = value;
		}

		/// <summary>
		/// Gets the value of the createDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getCreateDate()
		{
			return createDate;
		}

		/// <summary>
		/// Sets the value of the createDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setCreateDate(java.util.Date value)
		{
			this.createDate = value;
		}

		/// <summary>
		/// Gets the value of the createUser property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.String"/>     </returns>
		public virtual string getCreateUser()
		{
			return createUser;
		}

		/// <summary>
		/// Sets the value of the createUser property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.String"/>     </param>
		public virtual void setCreateUser(string value)
		{
			// Null clears the value, and the element is then left out of the output rather than
			// written as nil.
			this.createUser = value;
		}

		/// <summary>
		/// Gets the value of the currentBudget property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getCurrentBudget()
		{
			return currentBudget;
		}

		/// <summary>
		/// Sets the value of the currentBudget property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setCurrentBudget(java.lang.Double value)
		{
			// Null clears the value, and the element is then written as nil. No range or sign
			// check is made.
			this.currentBudget = value;
		}

		/// <summary>
		/// Gets the value of the currentVariance property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getCurrentVariance()
		{
			return currentVariance;
		}

		/// <summary>
		/// Sets the value of the currentVariance property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setCurrentVariance(java.lang.Double value)
		{
			this.currentVariance = value;
		}

		/// <summary>
		/// Gets the value of the distributedCurrentBudget property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getDistributedCurrentBudget()
		{
			return distributedCurrentBudget;
		}

		/// <summary>
		/// Sets the value of the distributedCurrentBudget property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setDistributedCurrentBudget(java.lang.Double value)
		{
			this.distributedCurrentBudget = value;
		}

		/// <summary>
		/// Gets the value of the finishDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getFinishDate()
		{
			return finishDate;
		}

		/// <summary>
		/// Sets the value of the finishDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setFinishDate(java.util.Date value)
		{
			this.finishDate = value;
		}

		/// <summary>
		/// Gets the value of the gUID property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.String"/>     </returns>
		public virtual string getGUID()
		{
			return guid;
		}

		/// <summary>
		/// Sets the value of the gUID property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.String"/>     </param>
		public virtual void setGUID(string value)
		{
			// No format check is made on the GUID string.
			this.guid = value;
		}

		/// <summary>
		/// Gets the value of the id property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.String"/>     </returns>
		public virtual string getId()
		{
			return id;
		}

		/// <summary>
		/// Sets the value of the id property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.String"/>     </param>
		public virtual void setId(string value)
		{
			this.id = value;
		}

		/// <summary>
		/// Gets the value of the independentETCLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getIndependentETCLaborUnits()
		{
			return independentETCLaborUnits;
		}

		/// <summary>
		/// Sets the value of the independentETCLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setIndependentETCLaborUnits(java.lang.Double value)
		{
			this.independentETCLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the independentETCTotalCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getIndependentETCTotalCost()
		{
			return independentETCTotalCost;
		}

		/// <summary>
		/// Sets the value of the independentETCTotalCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setIndependentETCTotalCost(java.lang.Double value)
		{
			this.independentETCTotalCost = value;
		}

		/// <summary>
		/// Gets the value of the lastSummarizedDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getLastSummarizedDate()
		{
			return lastSummarizedDate;
		}

		/// <summary>
		/// Sets the value of the lastSummarizedDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setLastSummarizedDate(java.util.Date value)
		{
			this.lastSummarizedDate = value;
		}

		/// <summary>
		/// Gets the value of the lastUpdateDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getLastUpdateDate()
		{
			return lastUpdateDate;
		}

		/// <summary>
		/// Sets the value of the lastUpdateDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setLastUpdateDate(java.util.Date value)
		{
			this.lastUpdateDate = value;
		}

		/// <summary>
		/// Gets the value of the lastUpdateUser property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.String"/>     </returns>
		public virtual string getLastUpdateUser()
		{
			return lastUpdateUser;
		}

		/// <summary>
		/// Sets the value of the lastUpdateUser property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.String"/>     </param>
		public virtual void setLastUpdateUser(string value)
		{
			this.lastUpdateUser = value;
		}

		/// <summary>
		/// Gets the value of the name property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.String"/>     </returns>
		public virtual string getName()
		{
			return name;
		}

		/// <summary>
		/// Sets the value of the name property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.String"/>     </param>
		public virtual void setName(string value)
		{
			this.name = value;
		}

		/// <summary>
		/// Gets the value of the obsName property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.String"/>     </returns>
		public virtual string getOBSName()
		{
			return obsName;
		}

		/// <summary>
		/// Sets the value of the obsName property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.String"/>     </param>
		public virtual void setOBSName(string value)
		{
			this.obsName = value;
		}

		/// <summary>
		/// Gets the value of the obsObjectId property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Integer"/>     </returns>
		public virtual java.lang.Integer getOBSObjectId()
		{
			return obsObjectId;
		}

		/// <summary>
		/// Sets the value of the obsObjectId property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Integer"/>     </param>
		public virtual void setOBSObjectId(java.lang.Integer value)
		{
			this.obsObjectId = value;
		}

		/// <summary>
		/// Gets the value of the objectId property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Integer"/>     </returns>
		public virtual java.lang.Integer getObjectId()
		{
			return objectId;
		}

		/// <summary>
		/// Sets the value of the objectId property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Integer"/>     </param>
		public virtual void setObjectId(java.lang.Integer value)
		{
			// No uniqueness check is made. Null leaves the element out of the output.
			this.objectId = value;
		}

		/// <summary>
		/// Gets the value of the originalBudget property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getOriginalBudget()
		{
			return originalBudget;
		}

		/// <summary>
		/// Sets the value of the originalBudget property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setOriginalBudget(java.lang.Double value)
		{
			this.originalBudget = value;
		}

		/// <summary>
		/// Gets the value of the parentObjectId property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Integer"/>     </returns>
		public virtual java.lang.Integer getParentObjectId()
		{
			return parentObjectId;
		}

		/// <summary>
		/// Sets the value of the parentObjectId property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Integer"/>     </param>
		public virtual void setParentObjectId(java.lang.Integer value)
		{
			// No check is made that the id refers to an existing node or that it avoids a cycle.
			// Null is written as nil.
			this.parentObjectId = value;
		}

		/// <summary>
		/// Gets the value of the plannedStartDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getPlannedStartDate()
		{
			return plannedStartDate;
		}

		/// <summary>
		/// Sets the value of the plannedStartDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setPlannedStartDate(java.util.Date value)
		{
			this.plannedStartDate = value;
		}

		/// <summary>
		/// Gets the value of the projectObjectId property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Integer"/>     </returns>
		public virtual java.lang.Integer getProjectObjectId()
		{
			return projectObjectId;
		}

		/// <summary>
		/// Sets the value of the projectObjectId property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Integer"/>     </param>
		public virtual void setProjectObjectId(java.lang.Integer value)
		{
			this.projectObjectId = value;
		}

		/// <summary>
		/// Gets the value of the proposedBudget property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getProposedBudget()
		{
			return proposedBudget;
		}

		/// <summary>
		/// Sets the value of the proposedBudget property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setProposedBudget(java.lang.Double value)
		{
			this.proposedBudget = value;
		}

		/// <summary>
		/// Gets the value of the sequenceNumber property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Integer"/>     </returns>
		public virtual java.lang.Integer getSequenceNumber()
		{
			return sequenceNumber;
		}

		/// <summary>
		/// Sets the value of the sequenceNumber property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Integer"/>     </param>
		public virtual void setSequenceNumber(java.lang.Integer value)
		{
			// Null leaves the element out of the output rather than writing it as nil.
			this.sequenceNumber = value;
		}

		/// <summary>
		/// Gets the value of the startDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getStartDate()
		{
			return startDate;
		}

		/// <summary>
		/// Sets the value of the startDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setStartDate(java.util.Date value)
		{
			this.startDate = value;
		}

		/// <summary>
		/// Gets the value of the summaryAccountingVarianceByCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryAccountingVarianceByCost()
		{
			return summaryAccountingVarianceByCost;
		}

		/// <summary>
		/// Sets the value of the summaryAccountingVarianceByCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryAccountingVarianceByCost(java.lang.Double value)
		{
			this.summaryAccountingVarianceByCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryAccountingVarianceByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryAccountingVarianceByLaborUnits()
		{
			return summaryAccountingVarianceByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryAccountingVarianceByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryAccountingVarianceByLaborUnits(java.lang.Double value)
		{
			this.summaryAccountingVarianceByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryActivityCount property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Integer"/>     </returns>
		public virtual java.lang.Integer getSummaryActivityCount()
		{
			return summaryActivityCount;
		}

		/// <summary>
		/// Sets the value of the summaryActivityCount property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Integer"/>     </param>
		public virtual void setSummaryActivityCount(java.lang.Integer value)
		{
			this.summaryActivityCount = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualDuration property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryActualDuration()
		{
			return summaryActualDuration;
		}

		/// <summary>
		/// Sets the value of the summaryActualDuration property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryActualDuration(java.lang.Double value)
		{
			this.summaryActualDuration = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualExpenseCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryActualExpenseCost()
		{
			return summaryActualExpenseCost;
		}

		/// <summary>
		/// Sets the value of the summaryActualExpenseCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryActualExpenseCost(java.lang.Double value)
		{
			this.summaryActualExpenseCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualFinishDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getSummaryActualFinishDate()
		{
			return summaryActualFinishDate;
		}

		/// <summary>
		/// Sets the value of the summaryActualFinishDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setSummaryActualFinishDate(java.util.Date value)
		{
			this.summaryActualFinishDate = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualLaborCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryActualLaborCost()
		{
			return summaryActualLaborCost;
		}

		/// <summary>
		/// Sets the value of the summaryActualLaborCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryActualLaborCost(java.lang.Double value)
		{
			this.summaryActualLaborCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryActualLaborUnits()
		{
			return summaryActualLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryActualLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryActualLaborUnits(java.lang.Double value)
		{
			this.summaryActualLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualMaterialCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryActualMaterialCost()
		{
			return summaryActualMaterialCost;
		}

		/// <summary>
		/// Sets the value of the summaryActualMaterialCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryActualMaterialCost(java.lang.Double value)
		{
			this.summaryActualMaterialCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualNonLaborCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryActualNonLaborCost()
		{
			return summaryActualNonLaborCost;
		}

		/// <summary>
		/// Sets the value of the summaryActualNonLaborCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryActualNonLaborCost(java.lang.Double value)
		{
			this.summaryActualNonLaborCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualNonLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryActualNonLaborUnits()
		{
			return summaryActualNonLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryActualNonLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryActualNonLaborUnits(java.lang.Double value)
		{
			this.summaryActualNonLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualStartDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getSummaryActualStartDate()
		{
			return summaryActualStartDate;
		}

		/// <summary>
		/// Sets the value of the summaryActualStartDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setSummaryActualStartDate(java.util.Date value)
		{
			this.summaryActualStartDate = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualThisPeriodCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryActualThisPeriodCost()
		{
			return summaryActualThisPeriodCost;
		}

		/// <summary>
		/// Sets the value of the summaryActualThisPeriodCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryActualThisPeriodCost(java.lang.Double value)
		{
			this.summaryActualThisPeriodCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualThisPeriodLaborCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryActualThisPeriodLaborCost()
		{
			return summaryActualThisPeriodLaborCost;
		}

		/// <summary>
		/// Sets the value of the summaryActualThisPeriodLaborCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryActualThisPeriodLaborCost(java.lang.Double value)
		{
			this.summaryActualThisPeriodLaborCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualThisPeriodLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryActualThisPeriodLaborUnits()
		{
			return summaryActualThisPeriodLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryActualThisPeriodLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryActualThisPeriodLaborUnits(java.lang.Double value)
		{
			this.summaryActualThisPeriodLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualThisPeriodMaterialCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryActualThisPeriodMaterialCost()
		{
			return summaryActualThisPeriodMaterialCost;
		}

		/// <summary>
		/// Sets the value of the summaryActualThisPeriodMaterialCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryActualThisPeriodMaterialCost(java.lang.Double value)
		{
			this.summaryActualThisPeriodMaterialCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualThisPeriodNonLaborCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryActualThisPeriodNonLaborCost()
		{
			return summaryActualThisPeriodNonLaborCost;
		}

		/// <summary>
		/// Sets the value of the summaryActualThisPeriodNonLaborCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryActualThisPeriodNonLaborCost(java.lang.Double value)
		{
			this.summaryActualThisPeriodNonLaborCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualThisPeriodNonLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryActualThisPeriodNonLaborUnits()
		{
			return summaryActualThisPeriodNonLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryActualThisPeriodNonLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryActualThisPeriodNonLaborUnits(java.lang.Double value)
		{
			this.summaryActualThisPeriodNonLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualTotalCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryActualTotalCost()
		{
			return summaryActualTotalCost;
		}

		/// <summary>
		/// Sets the value of the summaryActualTotalCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryActualTotalCost(java.lang.Double value)
		{
			this.summaryActualTotalCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualValueByCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryActualValueByCost()
		{
			return summaryActualValueByCost;
		}

		/// <summary>
		/// Sets the value of the summaryActualValueByCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryActualValueByCost(java.lang.Double value)
		{
			this.summaryActualValueByCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryActualValueByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryActualValueByLaborUnits()
		{
			return summaryActualValueByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryActualValueByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryActualValueByLaborUnits(java.lang.Double value)
		{
			this.summaryActualValueByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryAtCompletionDuration property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryAtCompletionDuration()
		{
			return summaryAtCompletionDuration;
		}

		/// <summary>
		/// Sets the value of the summaryAtCompletionDuration property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryAtCompletionDuration(java.lang.Double value)
		{
			this.summaryAtCompletionDuration = value;
		}

		/// <summary>
		/// Gets the value of the summaryAtCompletionExpenseCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryAtCompletionExpenseCost()
		{
			return summaryAtCompletionExpenseCost;
		}

		/// <summary>
		/// Sets the value of the summaryAtCompletionExpenseCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryAtCompletionExpenseCost(java.lang.Double value)
		{
			this.summaryAtCompletionExpenseCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryAtCompletionLaborCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryAtCompletionLaborCost()
		{
			return summaryAtCompletionLaborCost;
		}

		/// <summary>
		/// Sets the value of the summaryAtCompletionLaborCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryAtCompletionLaborCost(java.lang.Double value)
		{
			this.summaryAtCompletionLaborCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryAtCompletionLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryAtCompletionLaborUnits()
		{
			return summaryAtCompletionLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryAtCompletionLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryAtCompletionLaborUnits(java.lang.Double value)
		{
			this.summaryAtCompletionLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryAtCompletionMaterialCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryAtCompletionMaterialCost()
		{
			return summaryAtCompletionMaterialCost;
		}

		/// <summary>
		/// Sets the value of the summaryAtCompletionMaterialCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryAtCompletionMaterialCost(java.lang.Double value)
		{
			this.summaryAtCompletionMaterialCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryAtCompletionNonLaborCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryAtCompletionNonLaborCost()
		{
			return summaryAtCompletionNonLaborCost;
		}

		/// <summary>
		/// Sets the value of the summaryAtCompletionNonLaborCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryAtCompletionNonLaborCost(java.lang.Double value)
		{
			this.summaryAtCompletionNonLaborCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryAtCompletionNonLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryAtCompletionNonLaborUnits()
		{
			return summaryAtCompletionNonLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryAtCompletionNonLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryAtCompletionNonLaborUnits(java.lang.Double value)
		{
			this.summaryAtCompletionNonLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryAtCompletionTotalCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryAtCompletionTotalCost()
		{
			return summaryAtCompletionTotalCost;
		}

		/// <summary>
		/// Sets the value of the summaryAtCompletionTotalCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryAtCompletionTotalCost(java.lang.Double value)
		{
			this.summaryAtCompletionTotalCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryAtCompletionTotalCostVariance property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryAtCompletionTotalCostVariance()
		{
			return summaryAtCompletionTotalCostVariance;
		}

		/// <summary>
		/// Sets the value of the summaryAtCompletionTotalCostVariance property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryAtCompletionTotalCostVariance(java.lang.Double value)
		{
			this.summaryAtCompletionTotalCostVariance = value;
		}

		/// <summary>
		/// Gets the value of the summaryBaselineCompletedActivityCount property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Integer"/>     </returns>
		public virtual java.lang.Integer getSummaryBaselineCompletedActivityCount()
		{
			return summaryBaselineCompletedActivityCount;
		}

		/// <summary>
		/// Sets the value of the summaryBaselineCompletedActivityCount property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Integer"/>     </param>
		public virtual void setSummaryBaselineCompletedActivityCount(java.lang.Integer value)
		{
			this.summaryBaselineCompletedActivityCount = value;
		}

		/// <summary>
		/// Gets the value of the summaryBaselineDuration property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryBaselineDuration()
		{
			return summaryBaselineDuration;
		}

		/// <summary>
		/// Sets the value of the summaryBaselineDuration property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryBaselineDuration(java.lang.Double value)
		{
			this.summaryBaselineDuration = value;
		}

		/// <summary>
		/// Gets the value of the summaryBaselineExpenseCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryBaselineExpenseCost()
		{
			return summaryBaselineExpenseCost;
		}

		/// <summary>
		/// Sets the value of the summaryBaselineExpenseCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryBaselineExpenseCost(java.lang.Double value)
		{
			this.summaryBaselineExpenseCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryBaselineFinishDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getSummaryBaselineFinishDate()
		{
			return summaryBaselineFinishDate;
		}

		/// <summary>
		/// Sets the value of the summaryBaselineFinishDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setSummaryBaselineFinishDate(java.util.Date value)
		{
			this.summaryBaselineFinishDate = value;
		}

		/// <summary>
		/// Gets the value of the summaryBaselineInProgressActivityCount property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Integer"/>     </returns>
		public virtual java.lang.Integer getSummaryBaselineInProgressActivityCount()
		{
			return summaryBaselineInProgressActivityCount;
		}

		/// <summary>
		/// Sets the value of the summaryBaselineInProgressActivityCount property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Integer"/>     </param>
		public virtual void setSummaryBaselineInProgressActivityCount(java.lang.Integer value)
		{
			this.summaryBaselineInProgressActivityCount = value;
		}

		/// <summary>
		/// Gets the value of the summaryBaselineLaborCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryBaselineLaborCost()
		{
			return summaryBaselineLaborCost;
		}

		/// <summary>
		/// Sets the value of the summaryBaselineLaborCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryBaselineLaborCost(java.lang.Double value)
		{
			this.summaryBaselineLaborCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryBaselineLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryBaselineLaborUnits()
		{
			return summaryBaselineLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryBaselineLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryBaselineLaborUnits(java.lang.Double value)
		{
			this.summaryBaselineLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryBaselineMaterialCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryBaselineMaterialCost()
		{
			return summaryBaselineMaterialCost;
		}

		/// <summary>
		/// Sets the value of the summaryBaselineMaterialCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryBaselineMaterialCost(java.lang.Double value)
		{
			this.summaryBaselineMaterialCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryBaselineNonLaborCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryBaselineNonLaborCost()
		{
			return summaryBaselineNonLaborCost;
		}

		/// <summary>
		/// Sets the value of the summaryBaselineNonLaborCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryBaselineNonLaborCost(java.lang.Double value)
		{
			this.summaryBaselineNonLaborCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryBaselineNonLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryBaselineNonLaborUnits()
		{
			return summaryBaselineNonLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryBaselineNonLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryBaselineNonLaborUnits(java.lang.Double value)
		{
			this.summaryBaselineNonLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryBaselineNotStartedActivityCount property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Integer"/>     </returns>
		public virtual java.lang.Integer getSummaryBaselineNotStartedActivityCount()
		{
			return summaryBaselineNotStartedActivityCount;
		}

		/// <summary>
		/// Sets the value of the summaryBaselineNotStartedActivityCount property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Integer"/>     </param>
		public virtual void setSummaryBaselineNotStartedActivityCount(java.lang.Integer value)
		{
			this.summaryBaselineNotStartedActivityCount = value;
		}

		/// <summary>
		/// Gets the value of the summaryBaselineStartDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getSummaryBaselineStartDate()
		{
			return summaryBaselineStartDate;
		}

		/// <summary>
		/// Sets the value of the summaryBaselineStartDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setSummaryBaselineStartDate(java.util.Date value)
		{
			this.summaryBaselineStartDate = value;
		}

		/// <summary>
		/// Gets the value of the summaryBaselineTotalCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryBaselineTotalCost()
		{
			return summaryBaselineTotalCost;
		}

		/// <summary>
		/// Sets the value of the summaryBaselineTotalCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryBaselineTotalCost(java.lang.Double value)
		{
			this.summaryBaselineTotalCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryBudgetAtCompletionByCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryBudgetAtCompletionByCost()
		{
			return summaryBudgetAtCompletionByCost;
		}

		/// <summary>
		/// Sets the value of the summaryBudgetAtCompletionByCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryBudgetAtCompletionByCost(java.lang.Double value)
		{
			this.summaryBudgetAtCompletionByCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryBudgetAtCompletionByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryBudgetAtCompletionByLaborUnits()
		{
			return summaryBudgetAtCompletionByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryBudgetAtCompletionByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryBudgetAtCompletionByLaborUnits(java.lang.Double value)
		{
			this.summaryBudgetAtCompletionByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryCompletedActivityCount property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Integer"/>     </returns>
		public virtual java.lang.Integer getSummaryCompletedActivityCount()
		{
			return summaryCompletedActivityCount;
		}

		/// <summary>
		/// Sets the value of the summaryCompletedActivityCount property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Integer"/>     </param>
		public virtual void setSummaryCompletedActivityCount(java.lang.Integer value)
		{
			this.summaryCompletedActivityCount = value;
		}

		/// <summary>
		/// Gets the value of the summaryCostPercentComplete property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryCostPercentComplete()
		{
			return summaryCostPercentComplete;
		}

		/// <summary>
		/// Sets the value of the summaryCostPercentComplete property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryCostPercentComplete(java.lang.Double value)
		{
			this.summaryCostPercentComplete = value;
		}

		/// <summary>
		/// Gets the value of the summaryCostPercentOfPlanned property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryCostPercentOfPlanned()
		{
			return summaryCostPercentOfPlanned;
		}

		/// <summary>
		/// Sets the value of the summaryCostPercentOfPlanned property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryCostPercentOfPlanned(java.lang.Double value)
		{
			this.summaryCostPercentOfPlanned = value;
		}

		/// <summary>
		/// Gets the value of the summaryCostPerformanceIndexByCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryCostPerformanceIndexByCost()
		{
			return summaryCostPerformanceIndexByCost;
		}

		/// <summary>
		/// Sets the value of the summaryCostPerformanceIndexByCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryCostPerformanceIndexByCost(java.lang.Double value)
		{
			this.summaryCostPerformanceIndexByCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryCostPerformanceIndexByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryCostPerformanceIndexByLaborUnits()
		{
			return summaryCostPerformanceIndexByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryCostPerformanceIndexByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryCostPerformanceIndexByLaborUnits(java.lang.Double value)
		{
			this.summaryCostPerformanceIndexByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryCostVarianceByCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryCostVarianceByCost()
		{
			return summaryCostVarianceByCost;
		}

		/// <summary>
		/// Sets the value of the summaryCostVarianceByCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryCostVarianceByCost(java.lang.Double value)
		{
			this.summaryCostVarianceByCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryCostVarianceByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryCostVarianceByLaborUnits()
		{
			return summaryCostVarianceByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryCostVarianceByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryCostVarianceByLaborUnits(java.lang.Double value)
		{
			this.summaryCostVarianceByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryCostVarianceIndex property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryCostVarianceIndex()
		{
			return summaryCostVarianceIndex;
		}

		/// <summary>
		/// Sets the value of the summaryCostVarianceIndex property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryCostVarianceIndex(java.lang.Double value)
		{
			this.summaryCostVarianceIndex = value;
		}

		/// <summary>
		/// Gets the value of the summaryCostVarianceIndexByCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryCostVarianceIndexByCost()
		{
			return summaryCostVarianceIndexByCost;
		}

		/// <summary>
		/// Sets the value of the summaryCostVarianceIndexByCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryCostVarianceIndexByCost(java.lang.Double value)
		{
			this.summaryCostVarianceIndexByCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryCostVarianceIndexByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryCostVarianceIndexByLaborUnits()
		{
			return summaryCostVarianceIndexByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryCostVarianceIndexByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryCostVarianceIndexByLaborUnits(java.lang.Double value)
		{
			this.summaryCostVarianceIndexByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryDurationPercentComplete property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryDurationPercentComplete()
		{
			return summaryDurationPercentComplete;
		}

		/// <summary>
		/// Sets the value of the summaryDurationPercentComplete property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryDurationPercentComplete(java.lang.Double value)
		{
			this.summaryDurationPercentComplete = value;
		}

		/// <summary>
		/// Gets the value of the summaryDurationPercentOfPlanned property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryDurationPercentOfPlanned()
		{
			return summaryDurationPercentOfPlanned;
		}

		/// <summary>
		/// Sets the value of the summaryDurationPercentOfPlanned property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryDurationPercentOfPlanned(java.lang.Double value)
		{
			this.summaryDurationPercentOfPlanned = value;
		}

		/// <summary>
		/// Gets the value of the summaryDurationVariance property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryDurationVariance()
		{
			return summaryDurationVariance;
		}

		/// <summary>
		/// Sets the value of the summaryDurationVariance property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryDurationVariance(java.lang.Double value)
		{
			this.summaryDurationVariance = value;
		}

		/// <summary>
		/// Gets the value of the summaryEarnedValueByCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryEarnedValueByCost()
		{
			return summaryEarnedValueByCost;
		}

		/// <summary>
		/// Sets the value of the summaryEarnedValueByCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryEarnedValueByCost(java.lang.Double value)
		{
			this.summaryEarnedValueByCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryEarnedValueByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryEarnedValueByLaborUnits()
		{
			return summaryEarnedValueByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryEarnedValueByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryEarnedValueByLaborUnits(java.lang.Double value)
		{
			this.summaryEarnedValueByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryEstimateAtCompletionByCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryEstimateAtCompletionByCost()
		{
			return summaryEstimateAtCompletionByCost;
		}

		/// <summary>
		/// Sets the value of the summaryEstimateAtCompletionByCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryEstimateAtCompletionByCost(java.lang.Double value)
		{
			this.summaryEstimateAtCompletionByCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryEstimateAtCompletionByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryEstimateAtCompletionByLaborUnits()
		{
			return summaryEstimateAtCompletionByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryEstimateAtCompletionByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryEstimateAtCompletionByLaborUnits(java.lang.Double value)
		{
			this.summaryEstimateAtCompletionByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryEstimateAtCompletionHighPercentByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryEstimateAtCompletionHighPercentByLaborUnits()
		{
			return summaryEstimateAtCompletionHighPercentByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryEstimateAtCompletionHighPercentByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryEstimateAtCompletionHighPercentByLaborUnits(java.lang.Double value)
		{
			this.summaryEstimateAtCompletionHighPercentByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryEstimateAtCompletionLowPercentByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryEstimateAtCompletionLowPercentByLaborUnits()
		{
			return summaryEstimateAtCompletionLowPercentByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryEstimateAtCompletionLowPercentByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryEstimateAtCompletionLowPercentByLaborUnits(java.lang.Double value)
		{
			this.summaryEstimateAtCompletionLowPercentByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryEstimateToCompleteByCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryEstimateToCompleteByCost()
		{
			return summaryEstimateToCompleteByCost;
		}

		/// <summary>
		/// Sets the value of the summaryEstimateToCompleteByCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryEstimateToCompleteByCost(java.lang.Double value)
		{
			this.summaryEstimateToCompleteByCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryEstimateToCompleteByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryEstimateToCompleteByLaborUnits()
		{
			return summaryEstimateToCompleteByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryEstimateToCompleteByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryEstimateToCompleteByLaborUnits(java.lang.Double value)
		{
			this.summaryEstimateToCompleteByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryExpenseCostPercentComplete property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryExpenseCostPercentComplete()
		{
			return summaryExpenseCostPercentComplete;
		}

		/// <summary>
		/// Sets the value of the summaryExpenseCostPercentComplete property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryExpenseCostPercentComplete(java.lang.Double value)
		{
			this.summaryExpenseCostPercentComplete = value;
		}

		/// <summary>
		/// Gets the value of the summaryExpenseCostVariance property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryExpenseCostVariance()
		{
			return summaryExpenseCostVariance;
		}

		/// <summary>
		/// Sets the value of the summaryExpenseCostVariance property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryExpenseCostVariance(java.lang.Double value)
		{
			this.summaryExpenseCostVariance = value;
		}

		/// <summary>
		/// Gets the value of the summaryFinishDateVariance property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryFinishDateVariance()
		{
			return summaryFinishDateVariance;
		}

		/// <summary>
		/// Sets the value of the summaryFinishDateVariance property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryFinishDateVariance(java.lang.Double value)
		{
			this.summaryFinishDateVariance = value;
		}

		/// <summary>
		/// Gets the value of the summaryInProgressActivityCount property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Integer"/>     </returns>
		public virtual java.lang.Integer getSummaryInProgressActivityCount()
		{
			return summaryInProgressActivityCount;
		}

		/// <summary>
		/// Sets the value of the summaryInProgressActivityCount property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Integer"/>     </param>
		public virtual void setSummaryInProgressActivityCount(java.lang.Integer value)
		{
			this.summaryInProgressActivityCount = value;
		}

		/// <summary>
		/// Gets the value of the summaryLaborCostPercentComplete property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryLaborCostPercentComplete()
		{
			return summaryLaborCostPercentComplete;
		}

		/// <summary>
		/// Sets the value of the summaryLaborCostPercentComplete property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryLaborCostPercentComplete(java.lang.Double value)
		{
			this.summaryLaborCostPercentComplete = value;
		}

		/// <summary>
		/// Gets the value of the summaryLaborCostVariance property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryLaborCostVariance()
		{
			return summaryLaborCostVariance;
		}

		/// <summary>
		/// Sets the value of the summaryLaborCostVariance property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryLaborCostVariance(java.lang.Double value)
		{
			this.summaryLaborCostVariance = value;
		}

		/// <summary>
		/// Gets the value of the summaryLaborUnitsPercentComplete property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryLaborUnitsPercentComplete()
		{
			return summaryLaborUnitsPercentComplete;
		}

		/// <summary>
		/// Sets the value of the summaryLaborUnitsPercentComplete property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryLaborUnitsPercentComplete(java.lang.Double value)
		{
			this.summaryLaborUnitsPercentComplete = value;
		}

		/// <summary>
		/// Gets the value of the summaryLaborUnitsVariance property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryLaborUnitsVariance()
		{
			return summaryLaborUnitsVariance;
		}

		/// <summary>
		/// Sets the value of the summaryLaborUnitsVariance property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryLaborUnitsVariance(java.lang.Double value)
		{
			this.summaryLaborUnitsVariance = value;
		}

		/// <summary>
		/// Gets the value of the summaryMaterialCostPercentComplete property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryMaterialCostPercentComplete()
		{
			return summaryMaterialCostPercentComplete;
		}

		/// <summary>
		/// Sets the value of the summaryMaterialCostPercentComplete property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryMaterialCostPercentComplete(java.lang.Double value)
		{
			this.summaryMaterialCostPercentComplete = value;
		}

		/// <summary>
		/// Gets the value of the summaryMaterialCostVariance property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryMaterialCostVariance()
		{
			return summaryMaterialCostVariance;
		}

		/// <summary>
		/// Sets the value of the summaryMaterialCostVariance property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryMaterialCostVariance(java.lang.Double value)
		{
			this.summaryMaterialCostVariance = value;
		}

		/// <summary>
		/// Gets the value of the summaryNonLaborCostPercentComplete property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryNonLaborCostPercentComplete()
		{
			return summaryNonLaborCostPercentComplete;
		}

		/// <summary>
		/// Sets the value of the summaryNonLaborCostPercentComplete property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryNonLaborCostPercentComplete(java.lang.Double value)
		{
			this.summaryNonLaborCostPercentComplete = value;
		}

		/// <summary>
		/// Gets the value of the summaryNonLaborCostVariance property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryNonLaborCostVariance()
		{
			return summaryNonLaborCostVariance;
		}

		/// <summary>
		/// Sets the value of the summaryNonLaborCostVariance property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryNonLaborCostVariance(java.lang.Double value)
		{
			this.summaryNonLaborCostVariance = value;
		}

		/// <summary>
		/// Gets the value of the summaryNonLaborUnitsPercentComplete property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryNonLaborUnitsPercentComplete()
		{
			return summaryNonLaborUnitsPercentComplete;
		}

		/// <summary>
		/// Sets the value of the summaryNonLaborUnitsPercentComplete property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryNonLaborUnitsPercentComplete(java.lang.Double value)
		{
			this.summaryNonLaborUnitsPercentComplete = value;
		}

		/// <summary>
		/// Gets the value of the summaryNonLaborUnitsVariance property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryNonLaborUnitsVariance()
		{
			return summaryNonLaborUnitsVariance;
		}

		/// <summary>
		/// Sets the value of the summaryNonLaborUnitsVariance property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryNonLaborUnitsVariance(java.lang.Double value)
		{
			this.summaryNonLaborUnitsVariance = value;
		}

		/// <summary>
		/// Gets the value of the summaryNotStartedActivityCount property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Integer"/>     </returns>
		public virtual java.lang.Integer getSummaryNotStartedActivityCount()
		{
			return summaryNotStartedActivityCount;
		}

		/// <summary>
		/// Sets the value of the summaryNotStartedActivityCount property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Integer"/>     </param>
		public virtual void setSummaryNotStartedActivityCount(java.lang.Integer value)
		{
			this.summaryNotStartedActivityCount = value;
		}

		/// <summary>
		/// Gets the value of the summaryPerformancePercentCompleteByCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryPerformancePercentCompleteByCost()
		{
			return summaryPerformancePercentCompleteByCost;
		}

		/// <summary>
		/// Sets the value of the summaryPerformancePercentCompleteByCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryPerformancePercentCompleteByCost(java.lang.Double value)
		{
			this.summaryPerformancePercentCompleteByCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryPerformancePercentCompleteByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryPerformancePercentCompleteByLaborUnits()
		{
			return summaryPerformancePercentCompleteByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryPerformancePercentCompleteByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryPerformancePercentCompleteByLaborUnits(java.lang.Double value)
		{
			this.summaryPerformancePercentCompleteByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryPlannedCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryPlannedCost()
		{
			return summaryPlannedCost;
		}

		/// <summary>
		/// Sets the value of the summaryPlannedCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryPlannedCost(java.lang.Double value)
		{
			this.summaryPlannedCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryPlannedDuration property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryPlannedDuration()
		{
			return summaryPlannedDuration;
		}

		/// <summary>
		/// Sets the value of the summaryPlannedDuration property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryPlannedDuration(java.lang.Double value)
		{
			this.summaryPlannedDuration = value;
		}

		/// <summary>
		/// Gets the value of the summaryPlannedExpenseCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryPlannedExpenseCost()
		{
			return summaryPlannedExpenseCost;
		}

		/// <summary>
		/// Sets the value of the summaryPlannedExpenseCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryPlannedExpenseCost(java.lang.Double value)
		{
			this.summaryPlannedExpenseCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryPlannedFinishDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getSummaryPlannedFinishDate()
		{
			return summaryPlannedFinishDate;
		}

		/// <summary>
		/// Sets the value of the summaryPlannedFinishDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setSummaryPlannedFinishDate(java.util.Date value)
		{
			this.summaryPlannedFinishDate = value;
		}

		/// <summary>
		/// Gets the value of the summaryPlannedLaborCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryPlannedLaborCost()
		{
			return summaryPlannedLaborCost;
		}

		/// <summary>
		/// Sets the value of the summaryPlannedLaborCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryPlannedLaborCost(java.lang.Double value)
		{
			this.summaryPlannedLaborCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryPlannedLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryPlannedLaborUnits()
		{
			return summaryPlannedLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryPlannedLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryPlannedLaborUnits(java.lang.Double value)
		{
			this.summaryPlannedLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryPlannedMaterialCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryPlannedMaterialCost()
		{
			return summaryPlannedMaterialCost;
		}

		/// <summary>
		/// Sets the value of the summaryPlannedMaterialCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryPlannedMaterialCost(java.lang.Double value)
		{
			this.summaryPlannedMaterialCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryPlannedNonLaborCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryPlannedNonLaborCost()
		{
			return summaryPlannedNonLaborCost;
		}

		/// <summary>
		/// Sets the value of the summaryPlannedNonLaborCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryPlannedNonLaborCost(java.lang.Double value)
		{
			this.summaryPlannedNonLaborCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryPlannedNonLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryPlannedNonLaborUnits()
		{
			return summaryPlannedNonLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryPlannedNonLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryPlannedNonLaborUnits(java.lang.Double value)
		{
			this.summaryPlannedNonLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryPlannedStartDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getSummaryPlannedStartDate()
		{
			return summaryPlannedStartDate;
		}

		/// <summary>
		/// Sets the value of the summaryPlannedStartDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setSummaryPlannedStartDate(java.util.Date value)
		{
			this.summaryPlannedStartDate = value;
		}

		/// <summary>
		/// Gets the value of the summaryPlannedValueByCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryPlannedValueByCost()
		{
			return summaryPlannedValueByCost;
		}

		/// <summary>
		/// Sets the value of the summaryPlannedValueByCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryPlannedValueByCost(java.lang.Double value)
		{
			this.summaryPlannedValueByCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryPlannedValueByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryPlannedValueByLaborUnits()
		{
			return summaryPlannedValueByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryPlannedValueByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryPlannedValueByLaborUnits(java.lang.Double value)
		{
			this.summaryPlannedValueByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryProgressFinishDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getSummaryProgressFinishDate()
		{
			return summaryProgressFinishDate;
		}

		/// <summary>
		/// Sets the value of the summaryProgressFinishDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setSummaryProgressFinishDate(java.util.Date value)
		{
			this.summaryProgressFinishDate = value;
		}

		/// <summary>
		/// Gets the value of the summaryRemainingDuration property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryRemainingDuration()
		{
			return summaryRemainingDuration;
		}

		/// <summary>
		/// Sets the value of the summaryRemainingDuration property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryRemainingDuration(java.lang.Double value)
		{
			this.summaryRemainingDuration = value;
		}

		/// <summary>
		/// Gets the value of the summaryRemainingExpenseCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryRemainingExpenseCost()
		{
			return summaryRemainingExpenseCost;
		}

		/// <summary>
		/// Sets the value of the summaryRemainingExpenseCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryRemainingExpenseCost(java.lang.Double value)
		{
			this.summaryRemainingExpenseCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryRemainingFinishDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getSummaryRemainingFinishDate()
		{
			return summaryRemainingFinishDate;
		}

		/// <summary>
		/// Sets the value of the summaryRemainingFinishDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setSummaryRemainingFinishDate(java.util.Date value)
		{
			this.summaryRemainingFinishDate = value;
		}

		/// <summary>
		/// Gets the value of the summaryRemainingLaborCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryRemainingLaborCost()
		{
			return summaryRemainingLaborCost;
		}

		/// <summary>
		/// Sets the value of the summaryRemainingLaborCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryRemainingLaborCost(java.lang.Double value)
		{
			this.summaryRemainingLaborCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryRemainingLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryRemainingLaborUnits()
		{
			return summaryRemainingLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryRemainingLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryRemainingLaborUnits(java.lang.Double value)
		{
			this.summaryRemainingLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryRemainingMaterialCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryRemainingMaterialCost()
		{
			return summaryRemainingMaterialCost;
		}

		/// <summary>
		/// Sets the value of the summaryRemainingMaterialCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryRemainingMaterialCost(java.lang.Double value)
		{
			this.summaryRemainingMaterialCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryRemainingNonLaborCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryRemainingNonLaborCost()
		{
			return summaryRemainingNonLaborCost;
		}

		/// <summary>
		/// Sets the value of the summaryRemainingNonLaborCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryRemainingNonLaborCost(java.lang.Double value)
		{
			this.summaryRemainingNonLaborCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryRemainingNonLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryRemainingNonLaborUnits()
		{
			return summaryRemainingNonLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryRemainingNonLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryRemainingNonLaborUnits(java.lang.Double value)
		{
			this.summaryRemainingNonLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryRemainingStartDate property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.util.Date"/>     </returns>
		public virtual java.util.Date getSummaryRemainingStartDate()
		{
			return summaryRemainingStartDate;
		}

		/// <summary>
		/// Sets the value of the summaryRemainingStartDate property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.util.Date"/>     </param>
		public virtual void setSummaryRemainingStartDate(java.util.Date value)
		{
			this.summaryRemainingStartDate = value;
		}

		/// <summary>
		/// Gets the value of the summaryRemainingTotalCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryRemainingTotalCost()
		{
			return summaryRemainingTotalCost;
		}

		/// <summary>
		/// Sets the value of the summaryRemainingTotalCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryRemainingTotalCost(java.lang.Double value)
		{
			this.summaryRemainingTotalCost = value;
		}

		/// <summary>
		/// Gets the value of the summarySchedulePercentComplete property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummarySchedulePercentComplete()
		{
			return summarySchedulePercentComplete;
		}

		/// <summary>
		/// Sets the value of the summarySchedulePercentComplete property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummarySchedulePercentComplete(java.lang.Double value)
		{
			this.summarySchedulePercentComplete = value;
		}

		/// <summary>
		/// Gets the value of the summarySchedulePercentCompleteByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummarySchedulePercentCompleteByLaborUnits()
		{
			return summarySchedulePercentCompleteByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summarySchedulePercentCompleteByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummarySchedulePercentCompleteByLaborUnits(java.lang.Double value)
		{
			this.summarySchedulePercentCompleteByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summarySchedulePerformanceIndexByCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummarySchedulePerformanceIndexByCost()
		{
			return summarySchedulePerformanceIndexByCost;
		}

		/// <summary>
		/// Sets the value of the summarySchedulePerformanceIndexByCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummarySchedulePerformanceIndexByCost(java.lang.Double value)
		{
			this.summarySchedulePerformanceIndexByCost = value;
		}

		/// <summary>
		/// Gets the value of the summarySchedulePerformanceIndexByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummarySchedulePerformanceIndexByLaborUnits()
		{
			return summarySchedulePerformanceIndexByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summarySchedulePerformanceIndexByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummarySchedulePerformanceIndexByLaborUnits(java.lang.Double value)
		{
			this.summarySchedulePerformanceIndexByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryScheduleVarianceByCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryScheduleVarianceByCost()
		{
			return summaryScheduleVarianceByCost;
		}

		/// <summary>
		/// Sets the value of the summaryScheduleVarianceByCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryScheduleVarianceByCost(java.lang.Double value)
		{
			this.summaryScheduleVarianceByCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryScheduleVarianceByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryScheduleVarianceByLaborUnits()
		{
			return summaryScheduleVarianceByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryScheduleVarianceByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryScheduleVarianceByLaborUnits(java.lang.Double value)
		{
			this.summaryScheduleVarianceByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryScheduleVarianceIndex property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryScheduleVarianceIndex()
		{
			return summaryScheduleVarianceIndex;
		}

		/// <summary>
		/// Sets the value of the summaryScheduleVarianceIndex property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryScheduleVarianceIndex(java.lang.Double value)
		{
			this.summaryScheduleVarianceIndex = value;
		}

		/// <summary>
		/// Gets the value of the summaryScheduleVarianceIndexByCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryScheduleVarianceIndexByCost()
		{
			return summaryScheduleVarianceIndexByCost;
		}

		/// <summary>
		/// Sets the value of the summaryScheduleVarianceIndexByCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryScheduleVarianceIndexByCost(java.lang.Double value)
		{
			this.summaryScheduleVarianceIndexByCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryScheduleVarianceIndexByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryScheduleVarianceIndexByLaborUnits()
		{
			return summaryScheduleVarianceIndexByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryScheduleVarianceIndexByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryScheduleVarianceIndexByLaborUnits(java.lang.Double value)
		{
			this.summaryScheduleVarianceIndexByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the summaryStartDateVariance property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryStartDateVariance()
		{
			return summaryStartDateVariance;
		}

		/// <summary>
		/// Sets the value of the summaryStartDateVariance property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryStartDateVariance(java.lang.Double value)
		{
			this.summaryStartDateVariance = value;
		}

		/// <summary>
		/// Gets the value of the summaryToCompletePerformanceIndexByCost property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryToCompletePerformanceIndexByCost()
		{
			return summaryToCompletePerformanceIndexByCost;
		}

		/// <summary>
		/// Sets the value of the summaryToCompletePerformanceIndexByCost property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryToCompletePerformanceIndexByCost(java.lang.Double value)
		{
			this.summaryToCompletePerformanceIndexByCost = value;
		}

		/// <summary>
		/// Gets the value of the summaryTotalCostVariance property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryTotalCostVariance()
		{
			return summaryTotalCostVariance;
		}

		/// <summary>
		/// Sets the value of the summaryTotalCostVariance property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryTotalCostVariance(java.lang.Double value)
		{
			this.summaryTotalCostVariance = value;
		}

		/// <summary>
		/// Gets the value of the summaryTotalFloat property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryTotalFloat()
		{
			return summaryTotalFloat;
		}

		/// <summary>
		/// Sets the value of the summaryTotalFloat property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryTotalFloat(java.lang.Double value)
		{
			this.summaryTotalFloat = value;
		}

		/// <summary>
		/// Gets the value of the summaryUnitsPercentComplete property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryUnitsPercentComplete()
		{
			return summaryUnitsPercentComplete;
		}

		/// <summary>
		/// Sets the value of the summaryUnitsPercentComplete property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryUnitsPercentComplete(java.lang.Double value)
		{
			this.summaryUnitsPercentComplete = value;
		}

		/// <summary>
		/// Gets the value of the summaryVarianceAtCompletionByLaborUnits property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getSummaryVarianceAtCompletionByLaborUnits()
		{
			return summaryVarianceAtCompletionByLaborUnits;
		}

		/// <summary>
		/// Sets the value of the summaryVarianceAtCompletionByLaborUnits property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setSummaryVarianceAtCompletionByLaborUnits(java.lang.Double value)
		{
			this.summaryVarianceAtCompletionByLaborUnits = value;
		}

		/// <summary>
		/// Gets the value of the totalBenefitPlan property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getTotalBenefitPlan()
		{
			return totalBenefitPlan;
		}

		/// <summary>
		/// Sets the value of the totalBenefitPlan property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setTotalBenefitPlan(java.lang.Double value)
		{
			this.totalBenefitPlan = value;
		}

		/// <summary>
		/// Gets the value of the totalBenefitPlanTally property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getTotalBenefitPlanTally()
		{
			return totalBenefitPlanTally;
		}

		/// <summary>
		/// Sets the value of the totalBenefitPlanTally property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setTotalBenefitPlanTally(java.lang.Double value)
		{
			this.totalBenefitPlanTally = value;
		}

		/// <summary>
		/// Gets the value of the totalFunding property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getTotalFunding()
		{
			return totalFunding;
		}

		/// <summary>
		/// Sets the value of the totalFunding property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setTotalFunding(java.lang.Double value)
		{
			this.totalFunding = value;
		}

		/// <summary>
		/// Gets the value of the totalSpendingPlan property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getTotalSpendingPlan()
		{
			return totalSpendingPlan;
		}

		/// <summary>
		/// Sets the value of the totalSpendingPlan property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setTotalSpendingPlan(java.lang.Double value)
		{
			this.totalSpendingPlan = value;
		}

		/// <summary>
		/// Gets the value of the totalSpendingPlanTally property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getTotalSpendingPlanTally()
		{
			return totalSpendingPlanTally;
		}

		/// <summary>
		/// Sets the value of the totalSpendingPlanTally property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setTotalSpendingPlanTally(java.lang.Double value)
		{
			this.totalSpendingPlanTally = value;
		}

		/// <summary>
		/// Gets the value of the unallocatedBudget property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getUnallocatedBudget()
		{
			return unallocatedBudget;
		}

		/// <summary>
		/// Sets the value of the unallocatedBudget property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setUnallocatedBudget(java.lang.Double value)
		{
			this.unallocatedBudget = value;
		}

		/// <summary>
		/// Gets the value of the undistributedCurrentVariance property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="java.lang.Double"/>     </returns>
		public virtual java.lang.Double getUndistributedCurrentVariance()
		{
			return undistributedCurrentVariance;
		}

		/// <summary>
		/// Sets the value of the undistributedCurrentVariance property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="java.lang.Double"/>     </param>
		public virtual void setUndistributedCurrentVariance(java.lang.Double value)
		{
			this.undistributedCurrentVariance = value;
		}

		/// <summary>
		/// Gets the value of the udf property.
		/// 
		/// <p>
		/// This accessor method returns a reference to the live list,
		/// not a snapshot. Therefore any modification you make to the
		/// returned list will be present inside the JAXB object.
		/// This is why there is not a <CODE>set</CODE> method for the udf property.
		/// 
		/// <p>
		/// For example, to add a new item, do as follows:
		/// <pre>
		///    getUDF().add(newItem);
		/// </pre>
		/// 
		/// 
		/// <p>
		/// Objects of the following type(s) are allowed in the list
		/// <seealso cref="UDFAssignmentType"/>
		/// </summary>
		public virtual global::java.util.List getUDF()
		{
            // The list is created on first access, so this getter never returns null even when the
            // file had no UDF elements. Because of this, a call made only to read the list still
            // leaves an empty list behind on this object.
            if(udf == null)
                udf = new ArrayList();
        
            // The caller gets the live list, not a copy, so adding or removing entries changes
            // what is written out. There is no setter; to replace the contents, clear the list and
            // then add to it.
            return udf;
		}

		/// <summary>
		/// Gets the value of the spread property.
		/// 
		/// </summary>
		/// <returns>     
		/// possible object is
		/// <seealso cref="EPSProjectWBSSpreadType"/>     </returns>
		public virtual EPSProjectWBSSpreadType getSpread()
		{
			// The spread object is returned by reference, so changes made through it also change
			// this object. The value may be null when the file had no Spread element.
			return spread;
		}

		/// <summary>
		/// Sets the value of the spread property.
		/// 
		/// </summary>
		/// <param name="value">     
		/// allowed object is
		/// <seealso cref="EPSProjectWBSSpreadType"/>     </param>
		public virtual void setSpread(EPSProjectWBSSpreadType value)
		{
			// The spread object is stored by reference. Passing null leaves the Spread element out
			// of the output.
			this.spread = value;
		}
	}

}
