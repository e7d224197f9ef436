/*
 * Routes a data migration between version numbers to one of three overridable transfer methods.
 */
using System;
using UnityEngine;
using Paladin;
using Paladin.Util;

[Serializable]
public class RecordHandler : MonoBehaviour
{
	public virtual void dataTransfer(int fromV, int toV) 
	{
		// A target of 2 runs the 1-to-2 step whatever fromV is; any other pair, such as 2 to 2 or
		// 1 to 4, does nothing.
		switch(toV) {
		case 2:
			doTransferV1toV2();
			break;
		case 3:
			switch(fromV) {
			case 1:
				doTransferV1toV3();
				break;
			case 2:
				doTransferV2toV3();
				break;
			}

			break;
		}
	}

	public virtual void doTransferV1toV2() {}
	public virtual void doTransferV1toV3() {}
	public virtual void doTransferV2toV3() {}

	public virtual void Main() {}
}
