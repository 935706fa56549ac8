public enum TypeEffect {
	HideAuto,
	DestroyAuto
}
