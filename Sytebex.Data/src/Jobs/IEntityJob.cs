/*
 * Entity jobs pair an object with JobType bit flags; composite values OR the bits, so
 * SaveUpdateData is 0x01|0x02|0x08 = 0x0B.
 */
using System;

namespace Sytebex.Data.Jobs {
	public interface IEntityJob: IJob {
		object Entity { get; }

		JobType JobType { get; }
	}

	[Flags]
	public enum JobType {
		Save = 0x01,
		Update = 0x02,
		Delete = 0x04,
		Data = 0x08,
		SaveUpdate = Save | Update,
		SaveUpdateDelete = Save | Update | Delete,
		SaveData = Save | Data,
		UpdateData = Update | Data,
		SaveUpdateData = Save | Update | Data
	}
}
