/*
 * Declares a compensation-factor contract and the profile and test-method enums. ProfileType's
 * extra names are aliases, so Current, CONSTANT_CURRENT and IProf are one value.
 */
using System.Collections.Generic;

namespace LogicPart.Model {
	public interface ICompensation {
		double GetCompensationFactor(MethodSettings.CorrectionType correctionMethod, double temp, double totalSec);
		Dictionary<int, double> CorrectionFactors { get; set; }
	}

	public enum ProfileType { IProf, PProf, Current = IProf, CONSTANT_CURRENT = IProf, Power = PProf, CONSTANT_POWER = PProf }

	public enum TestMethod { CONST_I, CONST_P, CONST_R, PROFILE_I, PROFILE_P, DUTY_CYCLE, V_LOGG }
}
