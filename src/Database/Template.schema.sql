-- Modèle vide des exportations Access (Template.accdb) : ucDataGridView y crée une table
-- par exportation. VACUUM écrit l'en-tête d'une base vide.
VACUUM;
